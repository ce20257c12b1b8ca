// Stands in for the Windows Phone SDK's Silverlight controls (System.Windows.Controls): state and
// events only, no drawing. Tap() is the stand-in's way for the host to press a button.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;

namespace System.Windows.Controls
{
    public class Panel : FrameworkElement
    {
        /// <summary>
        /// Adding here sets no Parent, as Silverlight's Children does; only the XAML loader sets
        /// it.
        /// </summary>
        public List<FrameworkElement> Children { get; } = new List<FrameworkElement>();

        public override IEnumerable<FrameworkElement> LogicalChildren
        {
            get { return Children; }
        }
    }

    public class Grid : Panel
    {
        public List<RowDefinition> RowDefinitions { get; } = new List<RowDefinition>();
    }

    public class RowDefinition
    {
        public string Height { get; set; }
    }

    public class StackPanel : Panel
    {
    }

    public class ContentControl : FrameworkElement
    {
        public object Content { get; set; }

        public override IEnumerable<FrameworkElement> LogicalChildren
        {
            get { return Content is FrameworkElement ? new[] { (FrameworkElement)Content } : Enumerable.Empty<FrameworkElement>(); }
        }
    }

    public class UserControl : ContentControl
    {
    }

    public class ButtonBase : ContentControl
    {
        public event EventHandler<RoutedEventArgs> Click;

        public virtual void Tap()
        {
            Click?.Invoke(this, new RoutedEventArgs());
        }
    }

    public class Button : ButtonBase
    {
    }

    /// <summary>IsChecked starts false; a tap toggles it.</summary>
    public class ToggleButton : ButtonBase
    {
        private bool? isChecked = false;

        public bool? IsChecked
        {
            get { return isChecked; }
            set
            {
                isChecked = value;
                // No Checked or Unchecked event is raised here, unlike Silverlight's ToggleButton.
                if (value == true)
                    OnChecked();
            }
        }

        protected virtual void OnChecked()
        {
        }

        protected virtual void OnToggle()
        {
            IsChecked = IsChecked != true;
        }

        public override void Tap()
        {
            OnToggle();
            base.Tap();
        }
    }

    public class CheckBox : ToggleButton
    {
    }

    /// <summary>A tap only checks it; checking one unchecks the others of its group beside it.</summary>
    public class RadioButton : ToggleButton
    {
        public string GroupName { get; set; }

        protected override void OnToggle()
        {
            IsChecked = true;
        }

        protected override void OnChecked()
        {
            // Only radio buttons under the same Parent with the same GroupName are unchecked,
            // where Silverlight groups buttons with a GroupName across the whole visual tree.
            if (Parent != null)
                foreach (RadioButton other in Parent.LogicalChildren.OfType<RadioButton>())
                    if (other != this && other.GroupName == GroupName)
                        other.IsChecked = false;
        }
    }

    public class TextBlock : FrameworkElement
    {
        public string Text { get; set; }
    }

    public class TextChangedEventArgs : RoutedEventArgs
    {
    }

    /// <summary>TextChanged follows every change of Text, from the keyboard or from code.</summary>
    public class TextBox : FrameworkElement
    {
        private string text = "";

        public event EventHandler<TextChangedEventArgs> TextChanged;

        public string Text
        {
            get { return text; }
            set
            {
                if (value == text)
                    return;
                text = value;
                TextChanged?.Invoke(this, new TextChangedEventArgs());
            }
        }
    }

    /// <summary>Makes one view per item of ItemsSource through ItemTemplate, anew when the collection changes.</summary>
    public class ListBox : FrameworkElement
    {
        private IEnumerable itemsSource;

        public DataTemplate ItemTemplate { get; set; }
        public List<FrameworkElement> ItemViews { get; } = new List<FrameworkElement>();

        public IEnumerable ItemsSource
        {
            get { return itemsSource; }
            set
            {
                if (itemsSource is INotifyCollectionChanged)
                    ((INotifyCollectionChanged)itemsSource).CollectionChanged -= ItemsChanged;
                itemsSource = value;
                if (itemsSource is INotifyCollectionChanged)
                    ((INotifyCollectionChanged)itemsSource).CollectionChanged += ItemsChanged;
                ItemsChanged(this, null);
            }
        }

        public override IEnumerable<FrameworkElement> LogicalChildren
        {
            get { return ItemViews; }
        }

        private void ItemsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            ItemViews.Clear();
            if (itemsSource == null)
                return;
            foreach (object item in itemsSource)
            {
                // With no ItemTemplate this throws, where Silverlight shows each item as its
                // ToString text.
                var view = (FrameworkElement)ItemTemplate.LoadContent();
                view.DataContext = item;
                ItemViews.Add(view);
            }
        }
    }
}
