/*
 * Contract that every property operator implements: it receives a target and an adaptor, names the
 * adaptor types it needs, binds a property ID, and is initialized against a model name before it
 * gets or sets a value as a RequestResult.
 */
using OBROVIK.AccessDevice.DeviceController.Core.Adaptors;

namespace OBROVIK.AccessDevice.DeviceController
{
    public interface Operator
    {
        void SetTarget(Target target);
        string[] GetAdaptorType();
        void SetAdaptor(Adaptor adaptor);
        void SetPropertyID(int propID);
        int init(string modelName, int propID);
        RequestResult GetProperty(object idparam);
        RequestResult SetProperty(object idparam, object value);
    }
}
