/*
 * Serializable description of a published plugin: identity, versions, the interface types it
 * exposes, its assembly and class, publisher details, and the agent that published it.
 * ExposedTypes is not stored; it is recomputed from ExposedTypesFQN on every read. Callers
 * therefore see changes to ExposedTypesFQN on the next read, while edits to a returned
 * ExposedTypes list are lost. ToString renders a multi-line text dump.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Torritix.UnifiedAgent.RemotePlugin.Interfaces
{
    [Serializable]
    public class PublishedPluginInfo
    {
        public Guid PluginId { get; set; } = Guid.Empty;
        public string FileVersion { get; set; } = string.Empty;
        public string APIVersion { get; set; } = string.Empty;
        public List<string> ExposedTypes { get {
                return GetExposedTypes();
            }
        }
        public Dictionary<string, List<string>> AllImplementedTypes { get; set; } = new Dictionary<string, List<string>>();
        public List<string> ExposedTypesFQN { get; set; } = new List<string>();
        public string AssemblyName { get; set; } = string.Empty;        
        public string ClassName { get; set; } = string.Empty;
        public string PluginName { get; set; } = string.Empty;
        public string Description { get; set; } = string.Empty;
        public string PluginCategory { get; set; } = string.Empty;
        public string PublisherName { get; set; } = string.Empty;
        public string PublisherWebsite { get; set; } = string.Empty;
        public string PublisherSupport { get; set; } = string.Empty;
        /// <summary>
        /// Starts null, unlike the other reference properties, which start empty; ToString does not
        /// print it.
        /// </summary>
        public AgentDeets PublishingAgentInformation { get; set; }

        /// <summary>
        /// Keeps the text before the first comma of each assembly-qualified name, so "Ns.IFoo,
        /// FooAssembly" becomes "Ns.IFoo". An entry with no comma makes IndexOf return -1 and
        /// Substring throw ArgumentOutOfRangeException.
        /// </summary>
        private List<string> GetExposedTypes()
        {
            List<string> exposedTypes = new List<string>();

            foreach(string fqnType in ExposedTypesFQN)
            {
                exposedTypes.Add(fqnType.Substring(0, fqnType.IndexOf(',')));
            }

            return exposedTypes;
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("PublishedPluginInfo:");
            sb.AppendLine(string.Format("{0}           : {1}", "PluginId", PluginId));
            sb.AppendLine("FileVersion        : " + FileVersion);
            sb.AppendLine("APIVersion         : " + APIVersion);
            // Reading ExposedTypes here runs GetExposedTypes, so an ExposedTypesFQN entry without
            // a comma makes ToString throw as well.
            sb.AppendLine("ExposedTypes       : " + string.Join(", ", ExposedTypes));
            sb.AppendLine("ExposedTypesFQN       : " + string.Join(", ", ExposedTypesFQN));
            sb.AppendLine("AllImplementedTypes           : [");
            // Writes one line per dictionary entry, the key followed by its values joined with
            // commas, between the opening and closing bracket lines; an empty dictionary prints
            // only the two bracket lines.
            foreach(KeyValuePair<string, List<string>> kvp in AllImplementedTypes)
            {
                sb.AppendLine(kvp.Key + " : " + string.Join(", ", kvp.Value));
            }
            sb.AppendLine("]");
            sb.AppendLine("AssemblyName      : " + AssemblyName);
            sb.AppendLine("PluginName        : " + PluginName);
            sb.AppendLine("Description       : " + Description);
            sb.AppendLine("PluginCategory    : " + PluginCategory);                    
            sb.AppendLine("PublisherName     : " + PublisherName);
            sb.AppendLine("PublisherWebsite  : " + PublisherWebsite);            
            sb.AppendLine("PublisherSupport  : " + PublisherSupport);            
            return sb.ToString();            
        }
    }
}
