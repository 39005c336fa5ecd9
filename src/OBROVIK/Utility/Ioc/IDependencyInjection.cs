/*
 * Declares a service lookup contract with typed, lazy, by-Type and required resolution of
 * registered services.
 */
using System;

namespace OBROVIK.Utility.Ioc;

public interface IDependencyInjection {
    void AddBinding<T, I>(T sourceType, I targetType);
    T? Get<T>();
    Lazy<T?> GetLazy<T>();
    object? Get(Type type);
    T GetRequiredService<T>() where T : notnull;
}
