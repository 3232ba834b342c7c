/*
 * A plain WinForms text box carrying extra settings such as AllowOnlyNumbers, Placeholder and
 * ErrorMode as simple properties; input and drawing come from the base TextBox.
 */
namespace ObroVik.AddIns.ObdelixControls {
    public class TextBox : System.Windows.Forms.TextBox {
        public bool AllowOnlyNumbers { get; set; }
        public bool AutoResetErrorMode { get; set; }
        public bool AutoScroll { get; set; }
        public TextBoxErrorMode ErrorMode { get; set; }
        public string NullValue { get; set; }
        public string Placeholder { get; set; }
        public bool ShowButtonsOnlyFocused { get; set; }
        public bool UseDefaultStyle { get; set; }
    }
}
