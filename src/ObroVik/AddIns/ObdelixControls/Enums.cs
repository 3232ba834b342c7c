/*
 * Setting values for the panels, labels, text boxes and info tips among these controls.
 */
namespace ObroVik.AddIns.ObdelixControls {
    public enum PanelType { Common, CustomSettings }
    public enum LabelType { Regular, BoldStyle }
    public enum TextBoxErrorMode { None }
    public enum InfoTipType { QuestionMark }
}
