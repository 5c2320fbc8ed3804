namespace Torritix.UnifiedAgent.RemotePlugin.Interfaces;

/// <summary>
/// Informatin about exposed type on the Torritix Tech Hub side.
/// For each exposed type the information may differ to address different Torritix Tech Hub Server instances
/// due to documentation built on Torritix Tech Hub Server with annotations of different odata.
/// </summary>
[Serializable]
public class ExposedTypeInfo : ICloneable, IEquatable<ExposedTypeInfo>
{
    /// <summary>
    /// The fully qualified name of exposed type. Odata type name with namespace.
    /// </summary>
    public string ExposedTypeFQN { get; set; }

    /// <summary>
    /// The simple name of exposed type.
    /// </summary>
    public string ExposedType { get; set; }

    /// <summary>
    /// Subagent is required to be elevated or has chance to be unelevated.
    /// </summary>
    public bool AllowUnelevated { get; set; }

    /// <summary>
    /// List of odata about the hierarchy of exposed type.
    /// </summary>
    public List<string> ParentTypes { get; set; } = new();

    /// <inheritdoc />
    public override bool Equals(object obj) => this.Equals(obj as ExposedTypeInfo);

    /// <inheritdoc />
    public bool Equals(ExposedTypeInfo otherInfo)
    {
        // Covers both a null argument and, via Equals(object), any object that is not an
        // ExposedTypeInfo.
        if (otherInfo is null)
        {
            return false;
        }

        // Optimization for a common success case.
        if (ReferenceEquals(this, otherInfo))
        {
            return true;
        }

        // When this FQN is null or empty, only the other FQN is compared and every other property
        // is ignored.
        if (string.IsNullOrEmpty(this.ExposedTypeFQN))
        {
            return string.IsNullOrEmpty(otherInfo.ExposedTypeFQN);
        }

        // The FQN comparison ignores case, and when ExposedType is empty the result depends only
        // on the other ExposedType being empty too.
        if (this.ExposedTypeFQN.Equals(otherInfo.ExposedTypeFQN, StringComparison.InvariantCultureIgnoreCase) &&
                (string.IsNullOrEmpty(this.ExposedType)))
        {
            return string.IsNullOrEmpty(otherInfo.ExposedType);
        }

        // If the FQNs differ, only ExposedType, ParentTypes and AllowUnelevated decide the result.
        // ParentTypes compare as sets, so order and duplicates don't matter: ["A","B","A"] equals
        // ["B","A"].
        return string.Equals(this.ExposedType, otherInfo.ExposedType, StringComparison.InvariantCultureIgnoreCase) &&
                !this.ParentTypes.Except(otherInfo.ParentTypes).Any() &&
                !otherInfo.ParentTypes.Except(this.ParentTypes).Any() &&
                this.AllowUnelevated == otherInfo.AllowUnelevated;
    }

    /// <inheritdoc />
    public static bool operator ==(ExposedTypeInfo obj1, ExposedTypeInfo obj2)
    {
        // if both are null, or both are same instance, return true.
        if (ReferenceEquals(obj1, obj2))
        {
            // Returns true when both are null as well as when they are the same instance.
            return true;
        }

        // if one is null, but not both, return false.
        if (obj1 is null)
        {
            return false;
        }

        if (obj2 is null)
        {
            return false;
        }

        // Both sides are non-null here, so this calls the typed Equals directly.
        return obj1.Equals(obj2);
    }

    /// <inheritdoc />
    public static bool operator !=(ExposedTypeInfo obj1, ExposedTypeInfo obj2) => !(obj1 == obj2);

    /// <inheritdoc />
    /// <remarks>
    /// Equals matches infos whose FQNs differ in case or entirely, and an info with an empty FQN
    /// matches any other with an empty FQN, so no property is shared by all equal infos and every
    /// info hashes alike.
    /// </remarks>
    public override int GetHashCode() => 0;

    /// <inheritdoc />
    public object Clone() => this.MemberwiseClone();
}
