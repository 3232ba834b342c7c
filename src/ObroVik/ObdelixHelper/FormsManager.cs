namespace ObdelixHelper {
    public static class FormsManager {
        // Disposes the shared forms of the library (the progress window).
        public static void DisposeStatic() {
            ObroVik.AddIns.Templates.ProgressForm.DisposeWindow();
        }
    }
}
