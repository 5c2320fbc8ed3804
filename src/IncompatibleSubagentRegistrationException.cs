using System.Runtime.Serialization;
using Microsoft;

namespace Torritix.UnifiedAgent.RemotePlugin.Interfaces;

/// <summary>
/// The custom exception indicating that the subagent and DTH are built based on different RPM versions.
/// </summary>
/// <seealso cref="System.Exception" />
[Serializable]
public class IncompatibleSubagentRegistrationException : Exception
{
    /// <summary>
    /// Gets or private sets the ID of the agent being denied.
    /// </summary>
    /// <value>The ID of the denied agent.</value>
    public Guid AgentId { get; private set; }

    /// <summary>
    /// Gets or private sets the Client (Subagent) RPM version.
    /// </summary>
    public string ClientRPMVersion { get; private set; }

    /// <summary>
    /// Gets or private sets the DTH (Server) version.
    /// </summary>
    /// <value>The DTH (Server) version.</value>
    public string DTHVersion { get; private set; }
    /// <summary>
    /// Gets or private sets the DTH (Server) RPM version
    /// </summary>
    public string DTHRPMVersion { get; private set; }

    /// <summary>
    /// Initializes a new instance of the <see cref="IncompatibleSubagentRegistrationException"/>class.
    /// </summary>
    /// <param name="agentId">The ID of the agent being denied.</param>
    /// <param name="clientRPMVersion">The version of RPM on the client host.</param>
    /// <param name="dthVersion">The version of DTH implementation on the server host.</param>
    /// <param name="rpmVersion">The version of RPM on the server host.</param>
    public IncompatibleSubagentRegistrationException(Guid agentId, string clientRPMVersion, string dthVersion, string rpmVersion)
        : base($"Registration Denied for subAgent with id: {agentId} with RPM (v{clientRPMVersion}) while trying to connect to DTH (v{dthVersion}) using RPM (v{rpmVersion}).")
    {
        // Copies every version argument so handlers can read them without parsing the message
        // text.
        this.AgentId = agentId;
        this.DTHVersion = dthVersion;
        this.DTHRPMVersion = rpmVersion;
        this.ClientRPMVersion = clientRPMVersion;
    }

    /// <summary>
    /// The extra message is appended straight after the closing period with no separator, so
    /// callers should start it with a space.
    /// </summary>
    public IncompatibleSubagentRegistrationException(Guid agentId, string clientRPMVersion, string dthVersion, string rpmVersion, string message) 
        :base($"Registration Denied for subAgent with id: {agentId} with RPM (v{clientRPMVersion}) while trying to connect to DTH (v{dthVersion}) using RPM (v{rpmVersion})." + message)
    {
        this.AgentId = agentId;
        this.DTHVersion = dthVersion;
        this.DTHRPMVersion = rpmVersion;
        this.ClientRPMVersion = clientRPMVersion;
    }

    /// <summary>
    /// Chains to the private (message, inner) constructor, so the fixed prefix and appended message
    /// are built here and then set as the base message.
    /// </summary>
    public IncompatibleSubagentRegistrationException(Guid agentId, string clientRPMVersion, string dthVersion, string rpmVersion, string message, Exception inner)
        : this($"Registration Denied for subAgent with id: {agentId} with RPM (v{clientRPMVersion}) while trying to connect to DTH (v{dthVersion}) using RPM (v{rpmVersion})." + message, inner)
    {
        this.AgentId = agentId;
        this.DTHVersion = dthVersion;
        this.DTHRPMVersion = rpmVersion;
        this.ClientRPMVersion = clientRPMVersion;
    }

    /// <summary>
    /// Kept private so callers must always supply the agent id and the version strings.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    private IncompatibleSubagentRegistrationException()
    {
    }

    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    private IncompatibleSubagentRegistrationException(string message) : base(message)
    {
    }
    
    /// <summary>
    /// Initializes a new instance of the <see cref="IncompatibleSubagentRegistrationException"/> class.
    /// </summary>
    /// <param name="message">The message.</param>
    /// <param name="innerException">The inner exception.</param>
    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    private IncompatibleSubagentRegistrationException(string message, Exception innerException) : base(message, innerException)
    {
    }

    /// <summary>
    /// Reads the same four keys that GetObjectData writes; renaming a key on one side breaks
    /// round-tripping of the other.
    /// </summary>
    [Obsolete("This constructor overload has been declared obsolete because the base Exception.Exception(SerializationInfo, StreamingContext) has been marked as obsolete in NET8 and is no longer supported.")]
    protected IncompatibleSubagentRegistrationException(SerializationInfo info, StreamingContext context)
        : base(info, context)
    {
        // Throws before any GetValue call, so a null info never reaches the lookups below.
        Requires.NotNull(info, "info");

        // GetValue throws SerializationException if a key is absent, so data written without these
        // entries cannot be read back here.
        AgentId = (Guid)info.GetValue("AgentId", typeof(Guid));
        DTHVersion = (string)info.GetValue("DTHVersion", typeof(string));
        DTHRPMVersion = (string)info.GetValue("DTHRPMVersion", typeof(string));
        ClientRPMVersion = (string)info.GetValue("ClientRPMVersion", typeof(string));
    }

    /// <summary>
    /// Must stay paired with the serialization constructor above: same key names, same types.
    /// </summary>
    [Obsolete("This method has been declared as obsolete because Exception.GetObjectData(SerializationInfo, StreamingContext) has been marked as obsolete in NET8 and is no longer supported.")]
    public override void GetObjectData(SerializationInfo info, StreamingContext context)
    {
        Requires.NotNull(info, "info");

        info.AddValue("AgentId", this.AgentId);
        info.AddValue("DTHVersion", this.DTHVersion);
        info.AddValue("DTHRPMVersion", this.DTHRPMVersion);
        info.AddValue("ClientRPMVersion", this.ClientRPMVersion);
        // Called last so the base message, inner exception and stack data are stored next to the
        // custom fields.
        base.GetObjectData(info, context);
    }
}
