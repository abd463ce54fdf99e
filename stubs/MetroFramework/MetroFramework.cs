// Stand-in for the MetroFramework UI library (MetroModernUI), which no package registry here serves.
// It holds only the types and members that dalbeVia uses, each a thin subclass of the Windows Forms
// control it stands for; MetroStyleManager really recolours its owner form for the dark and light themes.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace MetroFramework
{
    public enum MetroColorStyle { Blue, Magenta }
    public enum MetroThemeStyle { Light, Dark }
    public enum MetroComboBoxSize { Small }
    public enum MetroLabelSize { Small }
    public enum MetroProgressBarSize { Small }

    public static class MetroMessageBox
    {
        public static DialogResult Show(IWin32Window owner, string message)
        {
            return Show(owner, message, "", MessageBoxButtons.OK, MessageBoxIcon.None);
        }

        public static DialogResult Show(IWin32Window owner, string message, string title)
        {
            return Show(owner, message, title, MessageBoxButtons.OK, MessageBoxIcon.None);
        }

        public static DialogResult Show(IWin32Window owner, string message, string title, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            // Shows the standard Windows Forms message box, unlike MetroFramework, which draws its
            // own themed box over the owner form.
            return MessageBox.Show(owner, message, title, buttons, icon);
        }
    }
}

namespace MetroFramework.Forms
{
    public enum MetroFormShadowType { None }

    public class MetroForm : Form
    {
        /// <summary>
        /// Style and Theme are only stored in this stub and change nothing drawn, unlike
        /// MetroFramework's form, which paints its chrome in them.
        /// </summary>
        public MetroColorStyle Style { get; set; }
        public MetroThemeStyle Theme { get; set; }
        public MetroFramework.Components.MetroStyleManager StyleManager { get; set; }
        public MetroFormShadowType ShadowType { get; set; }
        public bool ApplyImageInvert { get; set; }
        public Padding BackImagePadding { get; set; }
        public int BackMaxSize { get; set; }
    }
}

namespace MetroFramework.Components
{
    public class MetroStyleExtender : Component
    {
    }

    public class MetroStyleManager : Component, ISupportInitialize
    {
        private MetroThemeStyle theme;
        private bool initializing;

        public MetroStyleManager(IContainer container)
        {
            container.Add(this);
        }

        public ContainerControl Owner { get; set; }
        public MetroColorStyle Style { get; set; }

        public MetroThemeStyle Theme
        {
            get { return theme; }
            set { theme = value; if (!initializing) Apply(Owner); }
        }

        public void BeginInit() { initializing = true; }

        public void EndInit() { initializing = false; Apply(Owner); }

        private void Apply(Control control)
        {
            if (control == null) return;
            bool dark = theme == MetroThemeStyle.Dark;
            if (control.BackColor != Color.Transparent)
                control.BackColor = dark ? Color.FromArgb(17, 17, 17) : Color.White;
            control.ForeColor = dark ? Color.FromArgb(238, 238, 238) : Color.FromArgb(17, 17, 17);
            foreach (Control child in control.Controls)
                Apply(child);
        }
    }
}

namespace MetroFramework.Controls
{
    public class MetroComboBox : ComboBox
    {
        public MetroComboBoxSize FontSize { get; set; }
        public bool UseSelectable { get; set; }
    }

    public class MetroPanel : Panel
    {
        public bool HorizontalScrollbarBarColor { get; set; }
        public bool HorizontalScrollbarHighlightOnWheel { get; set; }
        public int HorizontalScrollbarSize { get; set; }
        public bool VerticalScrollbarBarColor { get; set; }
        public bool VerticalScrollbarHighlightOnWheel { get; set; }
        public int VerticalScrollbarSize { get; set; }
    }

    public class MetroTabPage : TabPage
    {
        public bool HorizontalScrollbarBarColor { get; set; }
        public bool HorizontalScrollbarHighlightOnWheel { get; set; }
        public int HorizontalScrollbarSize { get; set; }
        public bool VerticalScrollbarBarColor { get; set; }
        public bool VerticalScrollbarHighlightOnWheel { get; set; }
        public int VerticalScrollbarSize { get; set; }
    }

    public class MetroLabel : Label
    {
        public MetroLabelSize FontSize { get; set; }
        public bool WrapToLine { get; set; }
    }

    public class MetroProgressBar : ProgressBar
    {
        public MetroProgressBarSize FontSize { get; set; }
        public bool HideProgressText { get; set; }
    }

    /// <summary>
    /// Derives from ProgressBar here and so draws a bar, unlike MetroFramework's spinner, which
    /// draws a turning arc.
    /// </summary>
    public class MetroProgressSpinner : ProgressBar
    {
        public bool UseSelectable { get; set; }
    }

    public class MetroTabControl : TabControl
    {
        public bool UseSelectable { get; set; }
    }

    public class MetroButton : Button
    {
        public bool UseSelectable { get; set; }
        public MetroColorStyle Style { get; set; }
        public MetroThemeStyle Theme { get; set; }
    }

    public class MetroTextBox : TextBox
    {
        private readonly MetroButton customButton = new MetroButton();

        public MetroButton CustomButton { get { return customButton; } }
        public bool UseSelectable { get; set; }
        public Color WaterMarkColor { get; set; }
        public Font WaterMarkFont { get; set; }
    }

    public class MetroToggle : CheckBox
    {
        public bool DisplayFocus { get; set; }
        public bool UseSelectable { get; set; }
    }

    public class MetroGrid : DataGridView
    {
    }
}
