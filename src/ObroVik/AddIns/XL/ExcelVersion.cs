/*
 * Names Excel releases by their application major version numbers.
 */
namespace ObroVik.AddIns.XL {
    public enum ExcelVersion { Excel2000 = 9, Excel2002 = 10, Excel2003 = 11, Excel2007 = 12, Excel2010 = 14, Excel2013 = 15, Excel2016 = 16 }
}
