/*
 * A static holder for one lookup object: Instance returns whatever CreateIoC last stored, or null
 * before any call.
 */
namespace OBROVIK.Utility.Ioc {
public static class IoC {
    private static IDependencyInjection _ioc;

    public static void CreateIoC(IDependencyInjection ioc) {
        _ioc = ioc;
    }

    public static IDependencyInjection Instance() {
        return _ioc;
    }
}
}
