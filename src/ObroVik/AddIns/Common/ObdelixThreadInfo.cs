/*
 * Wraps an instance of the product's licence class, created with its parameterless constructor,
 * and reads its state through reflection by property name. Dispose releases the instance when it
 * is a COM object.
 */
using System;

namespace ObroVik.AddIns.Common {
    /// <summary>
    /// Reads the licence state from the product's licence class.
    /// </summary>
    public class ObdelixThreadInfo : IDisposable {
        readonly object thread;

        public ObdelixThreadInfo(ObdelixThreadInfoProperties properties) {
            thread = Activator.CreateInstance(properties.ThreadClass);
        }

        public bool ActivatedVersion {
            get { return (bool)Read("Property4"); }
        }

        public int TrialDays {
            get { return (int)Read("Property7"); }
        }

        object Read(string name) {
            return thread.GetType().GetProperty(name).GetValue(thread, null);
        }

        public void Dispose() {
            obdelixUtils.ReleaseComObject(thread);
        }
    }
}
