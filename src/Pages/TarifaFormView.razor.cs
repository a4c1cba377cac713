/*
 * Chooses the form mode for a tarifa page from its route Id and query string. An empty Id means
 * Create. Otherwise an optional clone query flag chooses between Clone and Update, and Update is
 * used when the flag is absent.
 */
using Microsoft.AspNetCore.Components;
using MyApp.Tarifes.StdSharedPlugin.State;
using MyApp.Common.Enums;
using Microsoft.AspNetCore.WebUtilities;
using Microsoft.Extensions.Primitives;

namespace MyApp.Tarifes.StdFormPlugin.Pages
{
	public class TarifaFormViewBase : ComponentBase
    {
        [Inject]
        public NavigationManager NavigationManager { get; set; }

        [Inject]
        public ITarifaGridPageState PageStatus { get; set; }

        [Parameter]
        public Guid Id { get; set; }

        public FormAction FormAction { get; set; }

        public bool Skeleton = false;

        protected override async Task OnInitializedAsync()
        {
            await base.OnInitializedAsync();

            if(Id == Guid.Empty)
            {
                FormAction = FormAction.Create;
                return;
            }

            var uri = NavigationManager.ToAbsoluteUri(NavigationManager.Uri);

            if (QueryHelpers.ParseQuery(uri.Query).TryGetValue("clone", out var _clone))
            {
                // The flag goes through Convert.ToBoolean, so ?clone=true gives Clone and
                // ?clone=false gives Update. Any value other than true or false (in any letter
                // case) throws a FormatException.
                FormAction = Convert.ToBoolean((string)_clone) ? FormAction.Clone : FormAction.Update;
                return;
            }

            FormAction = FormAction.Update;
        }
    }
}
