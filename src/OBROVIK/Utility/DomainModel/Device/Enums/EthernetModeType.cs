/*
 * Link modes are numbered implicitly from 0; ETH_NO_LINK is the default, and speeds rise in
 * declaration order up to 8.
 */
namespace OBROVIK.Utility.DomainModel.Device.Enums
{
    public enum EthernetModeType
    {
        ETH_NO_LINK,
        ETH_10BASE_HALF,
        ETH_10BASE_FULL,
        ETH_100BASE_HALF,
        ETH_100BASE_FULL,
        ETH_1000BASE,
        ETH_10GBASE,
        ETH_40GBASE,
        ETH_100GBASE
    }
}
