// Stand-in for Rg.Plugins.Popup's PopupNavigation: keeps the stack of open popups; the platform shows the top one.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Rg.Plugins.Popup.Pages;

namespace Rg.Plugins.Popup.Services
{
    public sealed class PopupNavigation
    {
        public static PopupNavigation Instance { get; } = new PopupNavigation();

        /// <summary>Raised after every push or pop, so the platform can show the new top popup.</summary>
        public static event EventHandler Changed;

        readonly List<PopupPage> stack = new List<PopupPage>();

        /// <summary>Open popups, the top one last.</summary>
        public IReadOnlyList<PopupPage> PopupStack => stack;

        PopupNavigation()
        {
        }

        public Task PushAsync(PopupPage page, bool animate = true)
        {
            stack.Add(page);
            Changed?.Invoke(this, EventArgs.Empty);
            return Task.CompletedTask;
        }

        public Task PopAsync(bool animate = true)
        {
            if (stack.Count == 0)
                throw new InvalidOperationException("No popup to pop.");
            stack.RemoveAt(stack.Count - 1);
            Changed?.Invoke(this, EventArgs.Empty);
            return Task.CompletedTask;
        }
    }
}
