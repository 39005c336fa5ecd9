/*
 * Signature for invoking a CallBack delegate with its two box counts.
 */
namespace OBROVIK.AccessDevice.DocumentBoxController {
    
    
    public delegate void DelegForCallBack(CallBack del, int totalBox, int removedBox);
}
