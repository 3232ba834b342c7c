/*
 * Binds a form's range boxes to Excel's selection. When the form loads, each item records the
 * current selection as its start range and shows it. The controller then subscribes to Excel's
 * SheetSelectionChange and passes every new selection to each item. Writing an item's text raises
 * ItemAddressChanged through the controller. Items must be in the list before the form loads, and
 * closing the form drops the Excel subscription.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Office.Interop.Excel;
using ObroVik.AddIns.XL;

namespace ObroVik.AddIns.Controllers {
    public delegate void AddressChangedEventHandler(object sender, AddressChangedEventArgs e);

    public class AddressChangedEventArgs : EventArgs {
        public AddressChangedEventArgs(SelectRangeControllerItem item) {
            Item = item;
        }

        public SelectRangeControllerItem Item { get; private set; }
    }

    // Ties range boxes of a form to Excel's selection while the form is open.
    public class SelectRangeController {
        readonly List<SelectRangeControllerItem> items = new List<SelectRangeControllerItem>();
        Form parentForm;
        Microsoft.Office.Interop.Excel.Application app;

        public event AddressChangedEventHandler ItemAddressChanged;

        public List<SelectRangeControllerItem> Items { get { return items; } }
        public bool IsSelectionManagerOnlyForFocused { get; set; }
        public string MessagesTitle { get; set; }

        public Form ParentForm {
            get { return parentForm; }
            // The old form is unhooked first, so moving the controller to another form never
            // leaves handlers on both. Setting null only detaches.
            set {
                if (parentForm != null) {
                    parentForm.Load -= onLoad;
                    parentForm.FormClosed -= onClosed;
                }
                parentForm = value;
                if (value != null) {
                    value.Load += onLoad;
                    value.FormClosed += onClosed;
                }
            }
        }

        /// <summary>
        /// Each item selects its own start range in turn, so with several items the last item's
        /// selection remains.
        /// </summary>
        public void RestoreStartRange() {
            foreach (SelectRangeControllerItem item in items) {
                item.RestoreStartRange();
            }
        }

        internal void RaiseAddressChanged(SelectRangeControllerItem item) {
            if (ItemAddressChanged != null) {
                ItemAddressChanged(this, new AddressChangedEventArgs(item));
            }
        }

        void onLoad(object sender, EventArgs e) {
            foreach (SelectRangeControllerItem item in items) {
                item.Start(this);
            }
            // When excelApp is not the interop Application class, the cast gives null and the
            // boxes keep their start text without tracking.
            app = obdelixExcelUtils.Application.excelApp as Microsoft.Office.Interop.Excel.Application;
            if (app != null) {
                app.SheetSelectionChange += onSelectionChange;
            }
        }

        void onClosed(object sender, FormClosedEventArgs e) {
            if (app != null) {
                app.SheetSelectionChange -= onSelectionChange;
                app = null;
            }
        }

        /// <summary>
        /// All items get the same target, so every box shows the latest selection.
        /// </summary>
        void onSelectionChange(object sheet, Range target) {
            foreach (SelectRangeControllerItem item in items) {
                item.ShowRange(target);
            }
        }
    }
}
