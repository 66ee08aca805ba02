namespace Obrotro.GroupPolicy.DataModel.Storage
{
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.IO;
	using System.Xml;
	using System.Xml.Serialization;
	using Obrotro.GroupPolicy.Utilities;

	// The XML file formats, read and written with XmlSerializer (which needs public classes). They are
	// the storage layout, not an API: the model's own classes are what callers use.

	/// <summary>A GPO's policies for one phase (root element <c>ObrotroPolicies</c>).</summary>
	[XmlRoot("ObrotroPolicies")]
	public sealed class PolicyFileData
	{
		[XmlElement("Policy")]
		public List<PolicyData> Policies { get; set; } = new List<PolicyData>();
	}

	/// <summary>One policy, or one template (a template file's root element is <c>ObrotroTemplate</c>).</summary>
	public sealed class PolicyData
	{
		[XmlAttribute]
		public string Name { get; set; }

		/// <summary>A template's display name when it differs from <see cref="Name"/>.</summary>
		[XmlAttribute]
		public string LocalizedName { get; set; }

		[XmlAttribute, DefaultValue(false)]
		public bool Unfiltered { get; set; }

		[XmlAttribute, DefaultValue(0)]
		public int Priority { get; set; }

		[XmlAttribute, DefaultValue(true)]
		public bool Enabled { get; set; } = true;

		public string Description { get; set; }

		[XmlElement("Setting")]
		public List<SettingData> Settings { get; set; } = new List<SettingData>();

		[XmlElement("Filter")]
		public List<FilterData> Filters { get; set; } = new List<FilterData>();
	}

	/// <summary>A configured setting: its state and value.</summary>
	public sealed class SettingData
	{
		[XmlAttribute]
		public string Name { get; set; }

		[XmlAttribute]
		public State State { get; set; }

		[XmlElement("Boolean", typeof(BooleanSettingValue))]
		[XmlElement("Number", typeof(NumberSettingValue))]
		[XmlElement("Text", typeof(TextSettingValue))]
		[XmlElement("TextList", typeof(TextListSettingValue))]
		public SettingValue Value { get; set; }
	}

	/// <summary>A filter: its kind (the filter class name), name, mode, enabled and property-bag values.</summary>
	public sealed class FilterData
	{
		[XmlAttribute]
		public string Kind { get; set; }

		[XmlAttribute]
		public string Name { get; set; }

		[XmlAttribute]
		public Filter.Mode Mode { get; set; }

		[XmlAttribute]
		public bool Enabled { get; set; }

		[XmlElement("Value")]
		public List<Entry> Values { get; set; } = new List<Entry>();
	}

	/// <summary>A key and its text.</summary>
	public sealed class Entry
	{
		[XmlAttribute]
		public string Key { get; set; }

		[XmlText]
		public string Value { get; set; }
	}

	/// <summary>The setting definitions data file (root element <c>SettingDefinitions</c>).</summary>
	[XmlRoot("SettingDefinitions")]
	public sealed class SettingDefinitionsData
	{
		[XmlElement("Category")]
		public List<Entry> Categories { get; set; } = new List<Entry>();

		[XmlElement("Setting")]
		public List<SettingDefinitionData> Settings { get; set; } = new List<SettingDefinitionData>();
	}

	public sealed class SettingDefinitionData
	{
		[XmlAttribute]
		public string Name { get; set; }

		[XmlAttribute]
		public string DisplayName { get; set; }

		[XmlAttribute]
		public string Category { get; set; }

		[XmlAttribute]
		public string Editor { get; set; }

		[XmlAttribute]
		public Phase Phases { get; set; }

		[XmlAttribute]
		public string SupportedVersions { get; set; }

		/// <summary>The default value; its type is the type of the setting's values.</summary>
		[XmlElement("Boolean", typeof(BooleanSettingValue))]
		[XmlElement("Number", typeof(NumberSettingValue))]
		[XmlElement("Text", typeof(TextSettingValue))]
		[XmlElement("TextList", typeof(TextListSettingValue))]
		public SettingValue Default { get; set; }

		[XmlElement("Metadata")]
		public List<Entry> Metadata { get; set; } = new List<Entry>();

		/// <summary>Display texts of values (key = the value's text).</summary>
		[XmlElement("String")]
		public List<Entry> Strings { get; set; } = new List<Entry>();
	}

	/// <summary>
	/// The serializers, created once (one with a root override would otherwise leak an assembly per call).
	/// </summary>
	internal static class XmlStore
	{
		private static readonly XmlSerializer PolicyFile = new XmlSerializer(typeof(PolicyFileData));
		private static readonly XmlSerializer Template = new XmlSerializer(typeof(PolicyData), new XmlRootAttribute("ObrotroTemplate"));
		private static readonly XmlSerializer Definitions = new XmlSerializer(typeof(SettingDefinitionsData));

		internal static PolicyFileData ReadPolicies(Stream stream) => (PolicyFileData)PolicyFile.Deserialize(stream);

		internal static byte[] WritePolicies(PolicyFileData data) => Write(PolicyFile, data);

		internal static PolicyData ReadTemplate(Stream stream) => (PolicyData)Template.Deserialize(stream);

		internal static byte[] WriteTemplate(PolicyData data) => Write(Template, data);

		internal static SettingDefinitionsData ReadDefinitions(Stream stream) => (SettingDefinitionsData)Definitions.Deserialize(stream);

		private static byte[] Write(XmlSerializer serializer, object data)
		{
			using (var stream = new MemoryStream())
			{
				using (var writer = XmlWriter.Create(stream, new XmlWriterSettings { Indent = true, IndentChars = "\t" }))
				{
					var namespaces = new XmlSerializerNamespaces();
					namespaces.Add(string.Empty, string.Empty);
					serializer.Serialize(writer, data, namespaces);
				}

				return stream.ToArray();
			}
		}
	}
}
