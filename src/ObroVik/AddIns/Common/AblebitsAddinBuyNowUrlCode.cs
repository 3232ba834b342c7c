/*
 * Product code handed to the licence properties' Init as its last argument.
 */
namespace ObroVik.AddIns.Common {
    public enum AblebitsAddinBuyNowUrlCode { MergeCellsWizard }
}
