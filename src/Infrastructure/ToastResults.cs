using Blazored.Toast.Services;
using MyApp.Common.Wrapper;

namespace MyApp.Tarifes.StdFormPlugin.Infrastructure;

public static class ToastResults
{
    /// <summary>Posts a failed result's messages as errors, or the success message when given; true when the result succeeded.</summary>
    public static bool ShowResult<T>(this IToastService toast, Result<T> result, string? successMessage = null)
    {
        if (!result.Succeeded)
            result.Messages.ForEach(message => toast.ShowError(message));
        else if (successMessage != null)
            toast.ShowSuccess(successMessage);
        return result.Succeeded;
    }
}
