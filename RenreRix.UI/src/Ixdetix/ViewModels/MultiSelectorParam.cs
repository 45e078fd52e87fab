/*
 * Input for a selector of several items: its title, message, the items offered, and a search box
 * that shows unless turned off.
 */
using System.Collections.Generic;

namespace Ixdetix.ViewModels
{
    public class MultiSelectorParam<TSubject>
    {
        public string Title { get; set; }

        public string Message { get; set; }

        public bool ShowSearch { get; set; } = true;

        public IEnumerable<TSubject> Items { get; set; }
    }
}
