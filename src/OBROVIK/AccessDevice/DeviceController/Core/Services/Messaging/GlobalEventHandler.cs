/*
 * Callback signature for events that IEventManager dispatches by type name, carrying
 * GlobalEventArgs.
 */
namespace OBROVIK.AccessDevice.DeviceController.Core.Services.Messaging
{
    public delegate void GlobalEventHandler(object sender, GlobalEventArgs e);
}
