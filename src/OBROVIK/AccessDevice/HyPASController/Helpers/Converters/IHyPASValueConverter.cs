/*
 * Two-way mapping between a model value and its SOAP counterpart.
 */
namespace OBROVIK.AccessDevice.HyPASController.Helpers.Converters
{
    public interface IHyPASValueConverter<TDataObject,TSoapObject>
    {
        TSoapObject ToSoap(TDataObject data);

        TDataObject ToData(TSoapObject soap);
    }
}
