/*
 * An exception holding only a message and an optional inner exception, with the usual constructor
 * set plus a serialization constructor that restores state solely through the base Exception.
 */
using System.Runtime.Serialization;

namespace Torritix.UnifiedAgent.RemotePlugin.Interfaces;

/// <summary>
/// The custom exception indicating that agent socket redirection attack detected.
/// </summary>
/// <seealso cref="System.Exception" />
[Serializable]
public class RedirectionDetectionException : Exception
{
    /// <summary>
    /// With no message given, the base Exception supplies its default text.
    /// </summary>
    public RedirectionDetectionException()
    {
    }

    public RedirectionDetectionException(string message) : base(message)
    {
    }

    public RedirectionDetectionException(string message, Exception innerException) : base(message, innerException)
    {
    }

    /// <summary>
    /// It declares no fields of its own, so it reads nothing back from info.
    /// </summary>
    [Obsolete("This constructor overload has been declared obsolete because the base Exception.Exception(SerializationInfo, StreamingContext) has been marked as obsolete in NET8 and is no longer supported.")]
    protected RedirectionDetectionException(SerializationInfo info, StreamingContext context)
        : base(info, context)
    {
    }
}
