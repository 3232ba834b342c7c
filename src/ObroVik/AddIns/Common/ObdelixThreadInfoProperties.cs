using System;
using System.Drawing;
using System.Reflection;
using System.Resources;

namespace ObroVik.AddIns.Common {
    /// <summary>
    /// What the licence check needs: the licence class, the product's strings and its icon.
    /// </summary>
    public class ObdelixThreadInfoProperties {
        public Type ThreadClass { get; private set; }
        public ResourceManager Strings { get; private set; }
        public Icon Icon { get; private set; }

        public void Init(Type threadClass, ResourceManager strings, object x, Assembly assembly, Icon icon, AblebitsAddinBuyNowUrlCode buyNowCode) {
            ThreadClass = threadClass;
            Strings = strings;
            Icon = icon;
        }
    }
}
