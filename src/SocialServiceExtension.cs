using UnityEngine;

/// <summary>
/// Social service extension.
/// </summary>
public static class SocialServiceExtension
{
    /// <summary>
    /// Determines whether this instance is implemented the specified service.
    /// If service is null, you can know it is not implemented the service.
    /// </summary>
    /// <returns><c>true</c> if this instance is implemented the specified service; otherwise, <c>false</c>.</returns>
    /// <param name="service">Service.</param>
    public static bool IsImplemented(this ISocialService service)
    {
        // This is only a null check: any non-null service counts as implemented.
        return (service != null);
    }
}
