/*
 * Callback signature receiving a total box count and a removed-box count.
 */
namespace OBROVIK.AccessDevice.DocumentBoxController {
    
    
    public delegate void CallBack(int totalBox, int removedBox);
}
