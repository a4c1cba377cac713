using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace MyApp.Application.Infrastructure.Models;

/// <summary>A form model that tells its listeners of each value that changes.</summary>
public abstract class BaseModel : INotifyPropertyChanged
{
    public event PropertyChangedEventHandler? PropertyChanged;

    protected bool SetField<T>(ref T field, T value, [CallerMemberName] string? propertyName = null)
    {
        if (EqualityComparer<T>.Default.Equals(field, value))
            return false;
        field = value;
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        return true;
    }
}
