using System.Runtime.Serialization;

namespace Torritix.UnifiedAgent.RemotePlugin.Interfaces;

/// <summary>
/// Extensions to serialization entities.
/// </summary>
public static class SerializationInfoExtensions
{
    /// <summary>
    /// Try to get the value, and in case of exception - default value.
    /// </summary>
    /// <param name="sInfo">The serialization info.</param>
    /// <param name="valueName">The name of the value to retrieve.</param>
    /// <param name="valueType">The type of the object to convert the value being retrieved to.</param>
    /// <returns>
    /// The value of the element having the specified name, or the default value of
    /// <paramref name="valueType"/> if it cannot be retrieved.
    /// </returns>
    /// <exception cref="System.ArgumentNullException">valueType is null.</exception>
    public static object TryGetValue(this SerializationInfo sInfo, string valueName, Type valueType)
    {
        // Lets older serialized data that lacks an entry load with a default instead of failing.
        try
        {
            return sInfo.GetValue(valueName, valueType);
        }
        catch (SerializationException)
        {
            // Value types get their zero-filled default, e.g. 0 for int or Guid.Empty for Guid;
            // reference types get null.
            if (valueType.IsValueType)
            {
                return Activator.CreateInstance(valueType);
            }

            // Only SerializationException is caught, so a null valueType or a cast failure still
            // throws.
            return null;
        }
    }
}
