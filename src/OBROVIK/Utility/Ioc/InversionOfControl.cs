/*
 * Adapts a Microsoft.Extensions.DependencyInjection service provider to the lookup contract, and
 * each lookup passes straight to the wrapped provider. Instance creates one process-wide object on
 * its first call and reuses it afterwards.
 */
using System;
using Microsoft.Extensions.DependencyInjection;

namespace OBROVIK.Utility.Ioc {
public class InversionOfControl : IDependencyInjection {
    private IServiceProvider _serviceProvider;

    private static InversionOfControl? _instance;
    private static readonly object _lockObj = new();

    private InversionOfControl(IServiceProvider serviceProvider) {
        _serviceProvider = serviceProvider;
    }

    public void AddBinding<T, I>(T sourceType, I targetType) {
        throw new NotImplementedException();
    }

    public T? Get<T>() {
        return _serviceProvider.GetService<T>();
    }

    /// <summary>
    /// Resolution waits until Value is first read, and Lazy then caches the result.
    /// </summary>
    public Lazy<T?> GetLazy<T>() {
        return new Lazy<T?>(Get<T>);
    }

    public object? Get(Type type) {
        return _serviceProvider.GetService(type);
    }

    public T GetRequiredService<T>() where T : notnull {
        return _serviceProvider.GetRequiredService<T>();
    }

    /// <summary>
    /// Double-checked locking builds the instance only once, so a provider passed on a later call
    /// is ignored.
    /// </summary>
    public static InversionOfControl Instance(IServiceProvider serviceProvider) {
        if (_instance == null) {
            lock (_lockObj) {
                if (_instance == null) {
                    _instance = new InversionOfControl(serviceProvider);
                }
            }
        }

        return _instance;
    }
}
}
