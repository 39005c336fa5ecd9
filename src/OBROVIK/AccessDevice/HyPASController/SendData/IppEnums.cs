/*
 * IPP operation codes and attribute value tags, with their numeric wire values set explicitly.
 */
namespace OBROVIK.AccessDevice.HyPASController.SendData
{
    public enum IppOperation
    {
        GetPrinterAttributes = 0x0B,
        PrintJob = 0x02
    }

    public enum IppTag
    {
        uri = 0x45,
        Keyword = 0x44,
        NaturalLanguage = 0x48,
        CharacterSet = 0x47,
        NameWithoutLanguage = 0x42
    }
}
