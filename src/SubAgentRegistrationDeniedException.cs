using System.Runtime.Serialization;
using Microsoft;

namespace Torritix.UnifiedAgent.RemotePlugin.Interfaces;

/// <summary>
/// The custom exception indicating that the registration request has been denied.
/// </summary>
/// <seealso cref="System.Exception" />
[Serializable]
public class SubAgentRegistrationDeniedException : Exception
{
    /// <summary>
    /// Gets or private sets the ID of the agent being denied.
    /// </summary>
    /// <value>The ID of the denied agent.</value>
    public Guid AgentId { get; private set; }

    /// <summary>
    /// Initializes a new instance of the <see cref="SubAgentRegistrationDeniedException"/> class.
    /// </summary>
    /// <param name="agentId">The ID of the agent being denied.</param>
    public SubAgentRegistrationDeniedException(Guid agentId) :
        base($"Registration Denied for subAgent with id: {agentId}.")
    {
        // The message embeds the id, giving "Registration Denied for subAgent with id: " followed
        // by the Guid and a period.
        this.AgentId = agentId;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="SubAgentRegistrationDeniedException"/> class.
    /// </summary>
    /// <param name="agentId">The ID of the agent being denied.</param>
    /// <param name="message">The message.</param>
    public SubAgentRegistrationDeniedException(Guid agentId, string message)
        : base(message)
    {
        // Here the message replaces the default text, so the id is kept only in AgentId.
        this.AgentId = agentId;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="SubAgentRegistrationDeniedException"/> class.
    /// </summary>
    /// <param name="agentId">The ID of the agent being denied.</param>
    /// <param name="message">The message.</param>
    /// <param name="inner">The inner.</param>
    public SubAgentRegistrationDeniedException(Guid agentId, string message, Exception inner)
        : base(message, inner)
    {
        this.AgentId = agentId;
    }

    /// <summary>
    /// Private so every public construction path supplies an agent id.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    private SubAgentRegistrationDeniedException()
    {
    }

    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    private SubAgentRegistrationDeniedException(string message) : base(message)
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="SubAgentRegistrationDeniedException"/> class.
    /// </summary>
    /// <param name="message">The message.</param>
    /// <param name="innerException">The inner exception.</param>
    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    private SubAgentRegistrationDeniedException(string message, Exception innerException) : base(message, innerException)
    {
    }

    /// <summary>
    /// Reads the "AgentId" key written by GetObjectData; both sides must use the same key name.
    /// </summary>
    [Obsolete("This constructor overload has been declared obsolete because the base Exception.Exception(SerializationInfo, StreamingContext) has been marked as obsolete in NET8 and is no longer supported.")]
    protected SubAgentRegistrationDeniedException(SerializationInfo info, StreamingContext context)
        : base(info, context)
    {
        Requires.NotNull(info, "info");

        // A missing "AgentId" entry makes GetValue throw SerializationException rather than yield
        // Guid.Empty.
        AgentId = (Guid)info.GetValue("AgentId", typeof(Guid));
    }

    [Obsolete("This method has been declared as obsolete because Exception.GetObjectData(SerializationInfo, StreamingContext) has been marked as obsolete in NET8 and is no longer supported.")]
    public override void GetObjectData(SerializationInfo info, StreamingContext context)
    {
        Requires.NotNull(info, "info");

        // Stored before the base call so the base data is added after the custom field.
        info.AddValue("AgentId", this.AgentId);
        base.GetObjectData(info, context);
    }
}
