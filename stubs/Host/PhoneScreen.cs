// The phone's screen and finger on a console. Show prints what is on top (an alert or action sheet, else the
// top popup, else the current page): its title, then each visible element, numbered, with its text or value;
// list rows are made from their item templates. RunAsync runs one typed command on it, waits until the app has
// done its work (its command finished, or it waits for the user on another page, popup or alert), and answers
// with what the phone then shows.
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Input;
using Ixdetix.ViewModels;
using MvvmCross.Forms.Core;
using Plugin.Media;
using Plugin.NFC;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace RenreRix.Host
{
    public class PhoneScreen : IDisposable
    {
        private const string Commands = "Commands: show · tap <text|name|#n> · type <name|placeholder|#n> <text> · pick <name|#n> <item> · back · file <path> · photo <path> · nfc <serial> · scan <code> · draw <x,y x,y …> · network on|off · quit";

        private readonly List<object> prompts = new List<object>();
        private readonly List<Task> running = new List<Task>();
        private readonly ConcurrentQueue<string> notices = new ConcurrentQueue<string>();

        public PhoneScreen()
        {
            // The screen takes the place of the platform's dialogs here. Forms sends alerts and
            // action sheets as these two messages, and on a phone the platform shows them at once.
            // Here they are only kept in the prompt list, and they stay unanswered until a tap or
            // back from the console sets their result.
            MessagingCenter.Subscribe<Page, AlertArguments>(this, "Xamarin.SendAlert", (page, alert) => AddPrompt(alert));
            MessagingCenter.Subscribe<Page, ActionSheetArguments>(this, "Xamarin.ShowActionSheet", (page, sheet) => AddPrompt(sheet));
            ViewModelBase.SoftNotification += OnSoftNotification;
        }

        /// <summary>Set while the user is asked outside the screen (the sign-in e-mail): commands wait for the answer however long it takes.</summary>
        public static bool Asking { get; set; }

        /// <summary>How long a command may work before the screen is shown anyway.</summary>
        public TimeSpan Timeout { get; set; } = TimeSpan.FromSeconds(30);

        public void Dispose()
        {
            MessagingCenter.Unsubscribe<Page, AlertArguments>(this, "Xamarin.SendAlert");
            MessagingCenter.Unsubscribe<Page, ActionSheetArguments>(this, "Xamarin.ShowActionSheet");
            ViewModelBase.SoftNotification -= OnSoftNotification;
        }

        public string Show()
        {
            EnablePages();
            var text = new StringBuilder();
            var items = Collect(out var title);
            text.AppendLine("== " + title + " ==");
            for (var i = 0; i < items.Count; i++)
            {
                text.AppendLine(items[i].Line(i + 1));
            }
            return text.ToString();
        }

        /// <summary>Runs one command line and answers with the screen after it; null for quit.</summary>
        public async Task<string> RunAsync(string commandLine)
        {
            var line = commandLine.Trim();
            var space = line.IndexOf(' ');
            var verb = (space < 0 ? line : line.Substring(0, space)).ToLowerInvariant();
            var rest = space < 0 ? "" : line.Substring(space + 1).Trim();
            var before = TopPage;
            List<Task> earlier;
            lock (running)
            {
                // An earlier command still running waits for the user on its page (an editor it opened).
                earlier = running.ToList();
            }
            string message = null;
            try
            {
                switch (verb)
                {
                    case "quit":
                        return null;
                    case "show":
                    case "":
                        break;
                    case "tap":
                        message = Tap(rest);
                        break;
                    case "type":
                        message = Enter(rest, false);
                        break;
                    case "pick":
                        message = Enter(rest, true);
                        break;
                    case "back":
                        Back();
                        break;
                    case "file":
                        FilePicker.NextFile = Path.GetFullPath(rest);
                        message = "The file picker will answer " + FilePicker.NextFile;
                        break;
                    case "photo":
                        MediaImplementation.NextPhoto = Path.GetFullPath(rest);
                        message = "The camera and gallery will answer " + MediaImplementation.NextPhoto;
                        break;
                    case "nfc":
                        ((NFCImplementation)CrossNFC.Current).ReadTag(rest);
                        break;
                    case "scan":
                        Scanner.NextCode = rest;
                        message = "The scanner will read " + rest;
                        break;
                    case "draw":
                        message = Draw(rest);
                        break;
                    case "network":
                        Connectivity.Offline = rest.Equals("off", StringComparison.OrdinalIgnoreCase);
                        message = "Network " + (Connectivity.Offline ? "off" : "on");
                        break;
                    default:
                        message = Commands;
                        break;
                }
            }
            catch (Exception exception)
            {
                message = Error(exception);
            }
            await SettleAsync(before, earlier);
            var answer = new StringBuilder();
            while (notices.TryDequeue(out var notice))
            {
                answer.AppendLine(notice);
            }
            if (message != null)
            {
                answer.AppendLine(message);
            }
            return answer.Append(Show()).ToString();
        }

        private static Page TopPage => MvxFormsSetup.Presenter?.TopPage;

        // A page shows its alerts once its platform is in place (before, Forms keeps them back); the screen is
        // that platform for every page shown.
        private static void EnablePages()
        {
            var main = Application.Current?.MainPage;
            var pages = (main?.Navigation.NavigationStack ?? new List<Page>()).Append(main).Concat(MvxFormsSetup.Presenter?.ModalStack ?? new List<Page>());
            foreach (var page in pages.Where(p => p != null && !p.IsPlatformEnabled))
            {
                page.IsPlatformEnabled = true;
            }
        }

        private object TopPrompt
        {
            get
            {
                lock (prompts)
                {
                    return prompts.FirstOrDefault();
                }
            }
        }

        private void AddPrompt(object prompt)
        {
            lock (prompts)
            {
                prompts.Add(prompt);
            }
        }

        private Task Answer(object prompt, Action answer)
        {
            lock (prompts)
            {
                prompts.Remove(prompt);
            }
            return Complete(answer);
        }

        private void OnSoftNotification(object sender, string text) => notices.Enqueue("Notice: " + text);

        // draw <x,y x,y …>: one pen stroke on the signature pad of the page on top.
        private static string Draw(string points)
        {
            var pad = Descendants(TopPage).OfType<SignaturePad.Forms.SignaturePadView>().FirstOrDefault(p => p.IsVisible);
            if (pad == null)
            {
                return "No signature pad here";
            }
            pad.AddStroke(points.Split(' ', StringSplitOptions.RemoveEmptyEntries).Select(p => p.Split(',')).Select(xy => new Point(double.Parse(xy[0]), double.Parse(xy[1]))));
            return null;
        }

        private static IEnumerable<Element> Descendants(Element element)
            => element == null ? Enumerable.Empty<Element>() : new[] { element }.Concat(((IElementController)element).LogicalChildren.SelectMany(Descendants));

        private string Tap(string target)
        {
            var items = Collect(out _);
            var item = Find(items, target, i => Climb(i) != null);
            var tapped = item == null ? null : Climb(item);
            if (tapped == null)
            {
                return item == null ? "Nothing called " + target : "Nothing to tap at " + target;
            }
            if (!tapped.Enabled)
            {
                return target + " is disabled";
            }
            Track(tapped.Tap());
            return null;
        }

        // type <name|placeholder|#n> <text> and pick <name|#n> <item>: the longest start of the words that names
        // a field of the kind is the field, the rest is the text.
        private string Enter(string rest, bool pick)
        {
            var items = Collect(out _).Where(i => pick ? i.Pick != null : i.Type != null).ToList();
            var words = rest.Split(' ');
            for (var count = words.Length; count > 0; count--)
            {
                var item = Find(items, string.Join(" ", words.Take(count)), null, false);
                if (item != null)
                {
                    if (!item.Enabled)
                    {
                        return item.Kind + " is disabled";
                    }
                    var text = string.Join(" ", words.Skip(count));
                    if (pick)
                    {
                        return item.Pick(text) ? null : "No item " + text;
                    }
                    Track(item.Type(text));
                    return null;
                }
            }
            return "No " + (pick ? "picker" : "field") + " called " + rest;
        }

        private void Back()
        {
            var prompt = TopPrompt;
            if (prompt is AlertArguments alert)
            {
                Answer(alert, () => alert.SetResult(false));
            }
            else if (prompt is ActionSheetArguments sheet)
            {
                Answer(sheet, () => sheet.SetResult(sheet.Cancel));
            }
            else if (!MvxFormsSetup.Presenter.BackButtonPressed())
            {
                notices.Enqueue("(back on the first page: the phone would leave the app)");
            }
        }

        private void Track(Task task)
        {
            if (task != null)
            {
                lock (running)
                {
                    running.Add(task);
                }
            }
        }

        // Waits until the screen has not changed for a while and the app is done: its commands finished, or the
        // user is to answer (an alert, a popup, another page); a busy page keeps it waiting.
        private async Task SettleAsync(Page before, List<Task> earlier)
        {
            var start = DateTime.UtcNow;
            string last = null;
            var same = 0;
            while (true)
            {
                await Task.Delay(50);
                string now;
                try
                {
                    now = Show();
                }
                catch (Exception)
                {
                    now = null; // the app changed the page while it was read
                }
                same = now != null && now == last ? same + 1 : 0;
                last = now;
                bool working;
                lock (running)
                {
                    foreach (var failed in running.Where(t => t.IsFaulted))
                    {
                        notices.Enqueue(Error(failed.Exception));
                    }
                    running.RemoveAll(t => t.IsCompleted);
                    working = running.Except(earlier).Any();
                }
                var top = TopPage;
                var waitsForUser = TopPrompt != null || top != before || MvxFormsSetup.Presenter?.ModalStack.Count > 0;
                var busy = top?.BindingContext is ViewModelBase viewModel && viewModel.IsBusy;
                if (Asking)
                {
                    start = DateTime.UtcNow;
                }
                else if (same >= 2 && (TopPrompt != null || !busy && (!working || waitsForUser)))
                {
                    return;
                }
                else if (DateTime.UtcNow - start > Timeout)
                {
                    notices.Enqueue("(the app is still working)");
                    return;
                }
            }
        }

        private static string Error(Exception exception)
        {
            while (exception.InnerException != null)
            {
                exception = exception.InnerException;
            }
            return "Error: " + exception.GetType().Name + ": " + exception.Message;
        }

        // Runs a command as the control would; an async command's task is kept to wait for.
        private static Task Run(ICommand command, object parameter)
        {
            if (!command.CanExecute(parameter))
            {
                return null;
            }
            var executeAsync = command.GetType().GetMethods().FirstOrDefault(m => m.Name == "ExecuteAsync" && m.GetParameters().Length == 1);
            if (executeAsync == null)
            {
                command.Execute(parameter);
                return null;
            }
            var type = executeAsync.GetParameters()[0].ParameterType;
            var argument = type.IsInstanceOfType(parameter) ? parameter : type.IsValueType ? Activator.CreateInstance(type) : null;
            return (Task)executeAsync.Invoke(command, new[] { argument });
        }

        private static Item Climb(Item item)
        {
            while (item != null && item.Tap == null)
            {
                item = item.Container;
            }
            return item;
        }

        // #n, else the element whose text, name or placeholder is the key, else (with contains) whose text holds it;
        // among several, the first that is wanted.
        private static Item Find(List<Item> items, string key, Func<Item, bool> wanted, bool contains = true)
        {
            if (key.StartsWith("#") && int.TryParse(key.Substring(1), out var number))
            {
                return number > 0 && number <= items.Count ? items[number - 1] : null;
            }
            var exact = items.Where(i => Same(i.Text, key) || Same(i.Name, key) || Same(i.Hint, key)).ToList();
            var found = exact.Count > 0 || !contains ? exact
                : items.Where(i => i.Text != null && i.Text.Contains(key.Trim(), StringComparison.OrdinalIgnoreCase)).ToList();
            return found.FirstOrDefault(i => wanted?.Invoke(i) ?? true) ?? found.FirstOrDefault();
        }

        private static bool Same(string a, string b) => a != null && Normalize(a) == Normalize(b);

        private static string Normalize(string text) => text.Trim().TrimEnd('.', '…', ':').Trim().ToLowerInvariant();

        private List<Item> Collect(out string title)
        {
            var items = new List<Item>();
            var prompt = TopPrompt;
            if (prompt is AlertArguments alert)
            {
                title = "Alert" + (string.IsNullOrEmpty(alert.Title) ? "" : ": " + alert.Title);
                AddLabel(items, alert.Message, 0, null);
                if (alert.Accept != null)
                {
                    items.Add(new Item { Kind = "button", Text = alert.Accept, Tap = () => Answer(alert, () => alert.SetResult(true)) });
                }
                items.Add(new Item { Kind = "button", Text = alert.Cancel, Tap = () => Answer(alert, () => alert.SetResult(false)) });
                return items;
            }
            if (prompt is ActionSheetArguments sheet)
            {
                title = "Choose" + (string.IsNullOrEmpty(sheet.Title) ? "" : ": " + sheet.Title);
                foreach (var choice in new[] { sheet.Destruction }.Concat(sheet.Buttons ?? Enumerable.Empty<string>()).Append(sheet.Cancel).Where(c => c != null))
                {
                    items.Add(new Item { Kind = "button", Text = choice, Tap = () => Answer(sheet, () => sheet.SetResult(choice)) });
                }
                return items;
            }
            var page = TopPage;
            if (page == null)
            {
                title = "(no page)";
                return items;
            }
            var popup = MvxFormsSetup.Presenter.ModalStack.Contains(page);
            title = (string.IsNullOrEmpty(page.Title) ? "" : page.Title + " · ") + page.GetType().Name + (popup ? " (popup)" : "");
            var titleView = NavigationPage.GetTitleView(page);
            if (titleView != null)
            {
                Walk(titleView, 0, null, items);
            }
            foreach (var toolbarItem in page.ToolbarItems)
            {
                // On a phone a toolbar item with a command runs the command and also raises its
                // Clicked event. Here only the command runs when one is set, so Clicked handlers
                // are reached only for items without a command.
                items.Add(new Item { Kind = "toolbar", Text = toolbarItem.Text, Enabled = toolbarItem.IsEnabled, Tap = () => toolbarItem.Command != null ? Run(toolbarItem.Command, toolbarItem.CommandParameter) : Complete(((IMenuItemController)toolbarItem).Activate) });
            }
            Walk(page, 0, null, items);
            return items;
        }

        private static void AddLabel(List<Item> items, string text, int depth, Item container)
        {
            if (!string.IsNullOrWhiteSpace(text))
            {
                items.Add(new Item { Kind = "label", Text = text, Depth = depth, Container = container });
            }
        }

        private void Walk(Element element, int depth, Item container, List<Item> items)
        {
            if (element is VisualElement visual && !visual.IsVisible)
            {
                return;
            }
            var item = Describe(element);
            if (item != null)
            {
                item.Depth = depth;
                item.Container = container;
                // A disabled or input-transparent layout takes the taps of everything in it, as on a phone.
                item.Enabled = true;
                for (var up = element; up != null; up = up.Parent)
                {
                    item.Enabled &= !(up is VisualElement v) || v.IsEnabled && !v.InputTransparent;
                }
                items.Add(item);
                if (item.Holds)
                {
                    container = item;
                    depth++;
                }
            }
            switch (element)
            {
                case Button _:
                case ImageButton _:
                case RadioButton _:
                case Picker _:
                case SearchBar _:
                    return;
                case ItemsView view:
                    WalkRows(view, depth, container, items);
                    return;
                case ListView list:
                    WalkRows(list, depth, container, items);
                    return;
            }
            foreach (var child in ((IElementController)element).LogicalChildren.ToList())
            {
                Walk(child, depth, container, items);
            }
        }

        private void WalkExtra(object extra, int depth, Item container, List<Item> items)
        {
            if (extra is View view)
            {
                Walk(view, depth, container, items);
            }
            else if (extra is string text)
            {
                AddLabel(items, text, depth, container);
            }
        }

        private void WalkRows(ItemsView view, int depth, Item container, List<Item> items)
        {
            var structured = view as StructuredItemsView;
            WalkExtra(structured?.Header, depth, container, items);
            var rows = Rows(view.ItemsSource, view is GroupableItemsView groupable && groupable.IsGrouped);
            if (rows.Count == 0)
            {
                WalkExtra(view.EmptyView, depth, container, items);
            }
            foreach (var row in rows)
            {
                var selectable = view as SelectableItemsView;
                var rowItem = new Item { Kind = "row", Holds = true, Depth = depth, Container = container, Enabled = view.IsEnabled };
                if (selectable != null && selectable.SelectionMode != SelectionMode.None)
                {
                    rowItem.Tap = () => Complete(() => Select(selectable, row));
                }
                items.Add(rowItem);
                var content = Template(view.ItemTemplate, row, view)?.CreateContent();
                var rowView = content is ViewCell cell ? cell.View : content as View;
                if (rowView == null)
                {
                    AddLabel(items, row?.ToString(), depth + 1, rowItem);
                    continue;
                }
                rowView.BindingContext = row;
                rowView.Parent = view;
                Walk(rowView, depth + 1, rowItem, items);
            }
            WalkExtra(structured?.Footer, depth, container, items);
        }

        private void WalkRows(ListView list, int depth, Item container, List<Item> items)
        {
            WalkExtra(list.Header, depth, container, items);
            var rows = Rows(list.ItemsSource, list.IsGroupingEnabled);
            for (var index = 0; index < rows.Count; index++)
            {
                var cell = Template(list.ItemTemplate, rows[index], list)?.CreateContent() as Cell ?? new TextCell { Text = rows[index]?.ToString() };
                cell.BindingContext = rows[index];
                cell.Parent = list;
                var tapped = index;
                var rowItem = new Item { Kind = "row", Holds = true, Depth = depth, Container = container, Enabled = list.IsEnabled, Tap = () => Complete(() => list.NotifyRowTapped(tapped, cell)) };
                items.Add(rowItem);
                if (cell is ViewCell viewCell)
                {
                    Walk(viewCell.View, depth + 1, rowItem, items);
                }
                else if (cell is TextCell textCell)
                {
                    AddLabel(items, textCell.Text, depth + 1, rowItem);
                    AddLabel(items, textCell.Detail, depth + 1, rowItem);
                }
            }
            WalkExtra(list.Footer, depth, container, items);
        }

        private static void Select(SelectableItemsView view, object row)
        {
            if (view.SelectionMode == SelectionMode.Multiple)
            {
                view.SelectedItems.Add(row);
            }
            else
            {
                // Clearing the selection first makes every tap a change. Tapping a row that is
                // already selected raises a selection change again, which a phone in single
                // selection mode does not do.
                view.SelectedItem = null;
                view.SelectedItem = row;
            }
        }

        private static List<object> Rows(IEnumerable source, bool grouped) =>
            source == null ? new List<object>() : grouped ? source.Cast<IEnumerable>().SelectMany(g => g.Cast<object>()).ToList() : source.Cast<object>().ToList();

        private static DataTemplate Template(DataTemplate template, object item, BindableObject container) =>
            template is DataTemplateSelector selector ? selector.SelectTemplate(item, container) : template;

        private Item Describe(Element element)
        {
            switch (element)
            {
                case Label label:
                    var text = label.Text ?? label.FormattedText?.ToString();
                    return Tappable(element, "label", text) ?? (string.IsNullOrWhiteSpace(text) ? null : new Item { Kind = "label", Text = text });
                case Button button:
                    // A real Button tap runs its command and raises Clicked in the same step. Here
                    // the command, when set, is run alone, so Clicked handlers on a button that
                    // also has a command are not called. The image button below works the same
                    // way.
                    return new Item { Kind = "button", Text = button.Text ?? SourceName(button.ImageSource), Name = button.StyleId, Tap = () => button.Command != null ? Run(button.Command, button.CommandParameter) : Complete(button.SendClicked) };
                case ImageButton imageButton:
                    return new Item { Kind = "image button", Text = SourceName(imageButton.Source), Name = imageButton.StyleId, Tap = () => imageButton.Command != null ? Run(imageButton.Command, imageButton.CommandParameter) : Complete(imageButton.SendClicked) };
                case Entry entry:
                    // Typing here sets the text and then presses return at once. It runs
                    // ReturnCommand if there is one, else it raises Completed. On a phone return
                    // does both, and only when the user presses it.
                    return new Item { Kind = "entry", Name = entry.StyleId, Hint = entry.Placeholder, Text = entry.IsPassword ? new string('*', entry.Text?.Length ?? 0) : entry.Text ?? "", Type = value =>
                    {
                        entry.Text = value;
                        return entry.ReturnCommand != null ? Run(entry.ReturnCommand, entry.ReturnCommandParameter) : Complete(entry.SendCompleted);
                    } };
                case Editor editor:
                    // On a phone an editor's Completed comes when the user finishes editing. Here
                    // it is raised right after the new text is set.
                    return new Item { Kind = "editor", Name = editor.StyleId, Hint = editor.Placeholder, Text = editor.Text ?? "", Type = value =>
                    {
                        editor.Text = value;
                        return Complete(editor.SendCompleted);
                    } };
                case SearchBar searchBar:
                    // On a phone the search button runs SearchCommand and also raises
                    // SearchButtonPressed. Here only the command runs when it is set, so the event
                    // is raised only for a search bar without a command.
                    return new Item { Kind = "search", Name = searchBar.StyleId, Hint = searchBar.Placeholder, Text = searchBar.Text ?? "", Type = value =>
                    {
                        searchBar.Text = value;
                        return searchBar.SearchCommand != null ? Run(searchBar.SearchCommand, searchBar.SearchCommandParameter) : Complete(searchBar.OnSearchButtonPressed);
                    } };
                case CheckBox checkBox:
                    return new Item { Kind = "check box", Name = checkBox.StyleId, Text = checkBox.IsChecked ? "[x]" : "[ ]", Tap = () => Complete(() => checkBox.IsChecked = !checkBox.IsChecked) };
                case Switch toggle:
                    return new Item { Kind = "switch", Name = toggle.StyleId, Text = toggle.IsToggled ? "on" : "off", Tap = () => Complete(() => toggle.IsToggled = !toggle.IsToggled) };
                case RadioButton radio:
                    return new Item { Kind = "radio", Name = radio.StyleId, Text = (radio.IsChecked ? "(o) " : "( ) ") + ((radio.Content as Label)?.Text ?? radio.Content ?? radio.Value), Tap = () => Complete(() => radio.IsChecked = true) };
                case Picker picker:
                    return new Item { Kind = "picker", Name = picker.StyleId, Hint = picker.Title, Text = (picker.SelectedIndex >= 0 ? picker.Items[picker.SelectedIndex] : "(none)") + " of " + string.Join(" | ", picker.Items), Pick = value =>
                    {
                        var index = picker.Items.ToList().FindIndex(i => Same(i, value));
                        if (index < 0)
                        {
                            index = picker.Items.ToList().FindIndex(i => i.Contains(value.Trim(), StringComparison.OrdinalIgnoreCase));
                        }
                        if (index >= 0)
                        {
                            picker.SelectedIndex = index;
                        }
                        return index >= 0;
                    } };
                case ActivityIndicator indicator:
                    return indicator.IsRunning ? new Item { Kind = "working…" } : null;
                case WebView webView:
                    var html = (webView.Source as HtmlWebViewSource)?.Html;
                    return new Item { Kind = "web", Text = html != null ? WebUtility(html) : (webView.Source as UrlWebViewSource)?.Url };
                case RefreshView refresh when refresh.Command != null:
                    return new Item { Kind = "refresh", Text = "pull to refresh", Tap = () => Run(refresh.Command, refresh.CommandParameter) };
            }
            return Tappable(element, element is Image || element.GetType().Name.EndsWith("Image") ? "image" : "tap", null);
        }

        // An element with a tap gesture: it holds what lies in it.
        private static Item Tappable(Element element, string kind, string text)
        {
            var gesture = (element as View)?.GestureRecognizers.OfType<TapGestureRecognizer>().FirstOrDefault();
            if (gesture == null)
            {
                return null;
            }
            var image = element is Image picture ? SourceName(picture.Source) : null;
            // On a phone a tap gesture runs its command and raises Tapped together. Here a gesture
            // with a command only runs the command, so Tapped handlers are called only when no
            // command is set.
            return new Item { Kind = kind, Text = text ?? image, Name = element.StyleId, Holds = true, Tap = () => gesture.Command != null ? Run(gesture.Command, gesture.CommandParameter) : Complete(() => gesture.SendTapped((View)element)) };
        }

        private static Task Complete(Action action)
        {
            action();
            return null;
        }

        private static string WebUtility(string html)
        {
            var text = Regex.Replace(System.Net.WebUtility.HtmlDecode(Regex.Replace(html, "<[^>]*>", " ")), @"\s+", " ").Trim();
            return text.Length > 300 ? text.Substring(0, 300) + "…" : text;
        }

        // The resources of merged dictionaries, which Forms keeps to itself.
        private static readonly PropertyInfo MergedResources = typeof(ResourceDictionary).GetProperty("MergedResources", BindingFlags.Instance | BindingFlags.NonPublic);

        // An image is named by its resource key in the app's resources, else by its file.
        private static string SourceName(ImageSource source)
        {
            if (source == null)
            {
                return null;
            }
            var resources = Application.Current.Resources;
            var key = resources.Concat((IEnumerable<KeyValuePair<string, object>>)MergedResources.GetValue(resources)).FirstOrDefault(p => ReferenceEquals(p.Value, source)).Key;
            return key ?? (source as FileImageSource)?.File ?? (source as UriImageSource)?.Uri?.ToString();
        }

        private class Item
        {
            public string Kind;
            public string Name;
            public string Hint;
            public string Text;
            public bool Enabled = true;
            public bool Holds;
            public int Depth;
            public Item Container;
            public Func<Task> Tap;
            public Func<string, Task> Type;
            public Func<string, bool> Pick;

            public string Line(int number) =>
                new string(' ', Depth * 2) + "#" + number + " " + Kind
                + (string.IsNullOrEmpty(Name) ? "" : " [" + Name + "]")
                + (string.IsNullOrEmpty(Hint) ? "" : " (" + Hint + ")")
                + (Enabled ? "" : " (disabled)")
                + (Text == null ? "" : ": " + Text);
        }
    }
}
