/*
 * Converts a flat dictionary of device setting values, keyed by integer property id, to and from
 * XML settings documents, one document per UI category, and packs several documents into one zip
 * archive. The public Serialize asks the private Serialize for each category's document; that
 * method uses the property map to route simple string values through each property's converter, or
 * through DES protection for passwords, and sends grid values to grid-specific writers. Unmapped
 * ids whose value is an XML element tagged with a category attribute are copied back into the
 * matching document. Deserialize reverses this for a single file or for every archive entry,
 * merging everything into one DeviceSettingsValues and collecting unmapped Property elements in
 * additionalSettings. The static constructor builds reverse field maps for the named-field grids
 * before any instance exists, and collaborator services come from the IoC container through Lazy
 * wrappers.
 */
using OBROVIK.Utility.Common.AutomaticConfiguration;
using OBROVIK.Utility.Common.Compression.Abstract;
using OBROVIK.Utility.Ioc;
using OBROVIK.Utility.DomainModel.DeviceSettings.Constants;
using OBROVIK.Utility.DomainModel.DeviceSettings.Models.Constraints;
using OBROVIK.Utility.DomainModel.DeviceSettings.Models.Converters;
using OBROVIK.Utility.DomainModel.DeviceSettings.Models.Converting;
using OBROVIK.Utility.DomainModel.DeviceSettings.Models.Mste;
using OBROVIK.Utility.DomainModel.DeviceSettings.Models.Mste.Enum;
using OBROVIK.Utility.DomainModel.DeviceSettings.Models.Properties;
using OBROVIK.Utility.DomainModel.DeviceSettings.Models.Values;
using OBROVIK.Worker.DeviceSettings.Services.Mste.Abstract;
using OBROVIK.Worker.DeviceSettings.Services.Mste.Convertors;
using OBROVIK.Worker.DeviceSettings.Services.Mste.Validation;
using OBROVIK.Worker.DeviceSettings.Services.PropertiesInfo;
using OBROVIK.Worker.DeviceSettings.Services.PropertiesInfo.Abstract;
using OBROVIK.Worker.DeviceSettings.Services.Validation.Abstract;
using Microsoft.Extensions.Logging;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml;
using System.Xml.Linq;
using OBROVIK.Utility.Common.Common;
using OBROVIK.Utility.Common.Security;
using OBROVIK.AccessDevice.DeviceController.Types;

namespace OBROVIK.Worker.DeviceSettings.Services.Mste
{
	/// <summary>
	/// Keeps no per-call state in fields: every call builds its documents, rows and password
	/// helpers in locals, so the instance can be reused across calls.
	/// </summary>
	public class MsteValuesConverter : IMsteValuesConverter
	{
		/// <summary>
		/// Each Lazy is created with the instance, but the service behind it is obtained only when
		/// the matching private property below first reads Value.
		/// </summary>
		private readonly Lazy<ILogger<MsteValuesConverter>> lazyLog = IoC.Instance().GetLazy<ILogger<MsteValuesConverter>>();
		/// <summary>
		/// Result name used only when more than one category produced a document and the output is
		/// a zip.
		/// </summary>
		private static readonly string MsteDeviceSettingsName = "DeviceSettings.zip";
		private readonly Lazy<IZipService> lazyZipService = IoC.Instance().GetLazy<IZipService>();
		private readonly Lazy<IMsteXmlValidator> lazyXmlValidator = IoC.Instance().GetLazy <IMsteXmlValidator>();
		private readonly Lazy<IValuesValidator> lazyValueValidator = IoC.Instance().GetLazy <IValuesValidator>();
		private readonly Lazy<IPropertyMapManager> lazyPropertyMap = IoC.Instance().GetLazy <IPropertyMapManager>();
		private ILogger<MsteValuesConverter> log
		{
			get
			{
				return this.lazyLog.Value;
			}
		}
		private IZipService _zipService
		{
			get
			{
				return this.lazyZipService.Value;
			}
		}

		private IMsteXmlValidator _xmlValidator
		{
			get
			{
				return this.lazyXmlValidator.Value;
			}
		}

		private IValuesValidator _valuesValidator
		{
			get
			{
				return this.lazyValueValidator.Value;
			}
		}

		private IPropertyMapManager _propertyMap
		{
			get
			{
				return this.lazyPropertyMap.Value;
			}
		}
		
		#region const
		
		/// <summary>
		/// Every setting is written as a Property element with id, type and value attributes, and
		/// list values hold Item children; these names must match on both the serialize and
		/// deserialize paths.
		/// </summary>
		private const string _propertyElementName = "Property";
		
		private const string _propertyIdAttributeName = "id";
		
		private const string _propertyValueAttributeName = "value";
		
		private const string _propertyTypeAttributeName = "type";
		
		private const string _itemElementName = "Item";
		
		private const string _keyAttributeName = "key";
		
		/// <summary>
		/// Type attribute values that GetPropertyValue interprets and GetMsteType chooses from when
		/// writing.
		/// </summary>
		private const string _propertyTypeString = "string";
		
		private const string _propertyTypeInteger = "integer";
		
		private const string _propertyTypeBoolean = "boolean";
		
		private const string _propertyTypeSpair = "spair";
		
		private const string _propertyTypeList = "list";
		
		private const string _propertyTypeNull = "null";
		
		private const string _propertyTypeDecimal = "decimal";
				
		/// <summary>
		/// GetMsteType treats a boolean-typed MapConverter as boolean only if one of its MSTE
		/// values equals this text.
		/// </summary>
		private const string _valueTrue = "True";
		
		private const string _valueFalse = "False";
		
		private const string _valueCollate = "Collate";

		/// <summary>
		/// Per-category file names returned by GetFileName, used both for a single-file result and
		/// for archive entries.
		/// </summary>
		private const string _fileNameDefault = "DeviceDefaultSettings.xml";
		private const string _fileNameNetwork = "DeviceNetworkSettings.xml";
		private const string _fileNameSystem = "DeviceSystemSettings.xml";
		private const string _fileNameAdvanced = "DeviceAdvancedSettings.xml";

		/// <summary>
		/// Attribute added to pass-through elements stored in additionalSettings so that Serialize
		/// can put them back into the document of the same category; Serialize removes it before
		/// writing.
		/// </summary>
		private const string _category = "category";
		#endregion

		#region Weekly timer grid consts

		/// <summary>
		/// Written as the type attribute of each weekly timer row Item.
		/// </summary>
		private const string _weeklyTimerRowType = "Fenvevo.Device.Controllers.DeviceController.Types.EnergySavingTimer";

		private static readonly Dictionary<string, int> _weeklyTimerFieldToPropertyMap;

		/// <summary>
		/// Forward map from field property id to the element name inside a row. Id 30000 is both
		/// the grid's Property id and the DayOfTheWeek field id.
		/// </summary>
		private static readonly Dictionary<int, string> _weeklyTimerPropertyToFieldMap =
			new Dictionary<int, string>
		{
			{ 30000, "DayOfTheWeek" },
			{ 30001, "OnTimerEnabled" },
			{ 30002, "OnTimerTime" },
			{ 30003, "OffTimerEnabled" },
			{ 30004, "OffTimerTime" }
		};

		#endregion

		#region Emails report grid consts

		private const string _emailReportRowType = "Fenvevo.Device.Controllers.DeviceController.Types.ReportEmailSetting";

		private static readonly Dictionary<string, int> _emailReportFieldToPropertyMap;

		/// <summary>
		/// Dotted names become nested elements: SerializeNamedFieldsGrid splits on '.', and
		/// DeserializeNamedFieldsGrid rebuilds the path from one parent level only, so each name
		/// may hold at most one dot.
		/// </summary>
		private static readonly Dictionary<int, string> _emailReportPropertyToFieldMap =
			new Dictionary<int, string>
		{
			{ 31300, "RecipientEmailAddress" },
			{ 31301, "Subject" },
			{ 31303, "EventReportInterval" },

			{ 10000008, "EventReportItems.AddPaper" },
			{ 10000010, "EventReportItems.AddToner" },
			{ 10000011, "EventReportItems.CoverOpen" },
			{ 10000012, "EventReportItems.PaperJam" },
			{ 10000009, "EventReportItems.LowToner" },
			{ 10000014, "EventReportItems.AlmostFullWasteTonerBox" },
			{ 10000015, "EventReportItems.FullWasteTonerBox" },
			{ 10000013, "EventReportItems.AllOtherErrors" }
		};

		#endregion

		/// <summary>
		/// The reverse maps are built from the forward maps so the two cannot drift apart;
		/// ToDictionary throws on a repeated field name, so names must be unique within each map.
		/// </summary>
		static MsteValuesConverter()
		{
			_weeklyTimerFieldToPropertyMap = _weeklyTimerPropertyToFieldMap.ToDictionary(kv => kv.Value, kv => kv.Key);
			_emailReportFieldToPropertyMap = _emailReportPropertyToFieldMap.ToDictionary(kv => kv.Value, kv => kv.Key);
		}
		/// <summary>
		/// Tries every UI category and skips those whose document is null, meaning no value
		/// belonged to it. No documents gives an empty File with an empty name; one document, say
		/// only Network values, gives that stream as File named DeviceNetworkSettings.xml; two or
		/// more give a zip named DeviceSettings.zip.
		/// </summary>
		public MsteFileResult Serialize(DeviceSettingsValues values)
		{
			Dictionary<DeviceSettingsUICategory, MemoryStream> streams
				= new Dictionary<DeviceSettingsUICategory, MemoryStream>();

			foreach (DeviceSettingsUICategory category in DeviceSettingsConstants.AllUICategories)
			{
				XDocument doc = this.Serialize(category, values);
				if (doc == null)
					continue;

				// Every document goes through XmlChecksumUtility before packaging, so a single
				// file and an archive entry carry the same bytes.
				MemoryStream stream = XmlChecksumUtility.ToStreamIncludingChecksum(doc);
				streams[category] = stream;
			}

			if (streams.Count == 0)
				return new MsteFileResult(new MemoryStream(),
										  MsteFileType.File,
										  string.Empty);

			//если есть только один файл, то отправляем как есть
			if (streams.Count == 1)
			{
				DeviceSettingsUICategory category = streams.Keys.First();
				string fileName = GetFileName(category);

				return new MsteFileResult(streams.Values.First(),
										  MsteFileType.File,
										  fileName);
			}

			// The zip writer is disposed at the end of the using block, before result is rewound,
			// so the caller reads the archive from its first byte.
			MemoryStream result = new MemoryStream();
			
			//формируем конечный zip
			using (IZipWriter zipWriter = this._zipService.CreateZipWriter(result))
			{
				foreach (KeyValuePair<DeviceSettingsUICategory, MemoryStream> pair in streams)
				{
					string fileName = GetFileName(pair.Key);

					zipWriter.Add(fileName, pair.Value);
				}
			}

			result.Position = 0;

			return new MsteFileResult(result,
				                      MsteFileType.Archive,
									  MsteDeviceSettingsName);
		}

		/// <summary>
		/// additionalSettings is always a new dictionary, even when the input yields nothing. An
		/// Archive is split into entries that are all merged into one result; a File is one
		/// document; any other enum value throws. deviceController is optional and only affects
		/// converters that depend on the supported parameter type.
		/// </summary>
		public DeviceSettingsValues Deserialize(Stream stream,
												MsteFileType type,
												out Dictionary<int, string> additionalSettings,
												IDeviceControllerAdapter deviceController = null)
		{
			additionalSettings = new Dictionary<int, string>();

			DeviceSettingsValues outValues;
			if (type == MsteFileType.Archive)
				outValues = this.DeserializeZip(stream, additionalSettings, deviceController);
			else
			if (type == MsteFileType.File)
			{
				outValues = new DeviceSettingsValues();

				XDocument file = XDocument.Load(stream);
				this.Deserialize(file, outValues, additionalSettings, deviceController);
			}
			else
			{
				throw new ArgumentOutOfRangeException("type");
			}

			return outValues;
		}

		#region Internal serialization methods

		/// <summary>
		/// The document is held in a Lazy and created only when the first element is added. Grid
		/// writers add nothing for empty grids, so a category with no matching values leaves the
		/// Lazy uncreated and the method returns null, which the public Serialize uses to skip that
		/// category.
		/// </summary>
		private XDocument Serialize(DeviceSettingsUICategory category,
									DeviceSettingsValues values)
		{
			if (values == null) throw new ArgumentNullException("values");
			// The category must be a defined enum value, because GetRootTagName would otherwise
			// return null and XElement cannot be named null.
			if (!Enum.IsDefined(typeof(DeviceSettingsUICategory), category))
			{
				throw new ArgumentOutOfRangeException("category");
			}

			Dictionary<int, PropertyMapEntry> map = this._propertyMap.GetAllPropertiesWithAdvanced();

			Lazy<XDocument> @file = new Lazy<XDocument>(() =>
					new XDocument(
						new XElement(GetRootTagName(category))));

			// Created only when a password property is actually written; Deserialize builds its
			// helper with false instead of true.
			Lazy<EncryptionDesHelper> passwordHelper =
				new Lazy<EncryptionDesHelper>(() => new EncryptionDesHelper(true));

			// Each id is routed either by its map entry or, when unmapped, as a pass-through XML
			// string.
			foreach (var value in (Dictionary<int, object>)values)
			{
				PropertyMapEntry entry;
				if (map.TryGetValue(value.Key, out entry))
				{
					if (entry.UICategory != category)
						continue;
				}
				else
				{
					// Unmapped values are expected to be element strings that Deserialize stored
					// with a category attribute. Example: a value whose element carries
					// category="Network" is written only into the Network document, with that
					// attribute removed. Values that do not parse, lack the attribute, or name
					// another category are skipped here.
					XElement xml = this.SerializeXElment(value.Value.ToString());
					if (xml == null) continue;
					XAttribute categoryAttr = xml.Attribute(_category);
					if (categoryAttr == null) continue;
					DeviceSettingsUICategory categoryInDoc;
					bool isParsed = DeviceSettingsUICategory.TryParse(categoryAttr.Value, out categoryInDoc);
					if (!isParsed) continue;
					if (category != categoryInDoc) continue;
					categoryAttr.Remove();

					@file.Value.Root.Add(xml);
					continue;
				}
				// A simple property is written only when its value is a string and a grid only
				// when its value is a list of rows; any other pairing writes nothing.
				var commonPropertyInfo = entry as CommonPropertyInfo;
				var commonGridInfo = entry as CommonPropertyGridInfo;
				var simpleValue = value.Value as string;
				var gridValueObject = value.Value as List<DeviceSettingsValues>;
				if (commonPropertyInfo != null &&
					simpleValue != null)
				{
					string type = this.GetMsteType(commonPropertyInfo);

					// Password and file-password values skip the converter and are written
					// protected; a null result from the converter is written as an empty value
					// attribute.
					object stringValue =
						commonPropertyInfo.PasswordPropertyInfo.IsPassword || commonPropertyInfo.PasswordPropertyInfo.IsFilePassword
						? passwordHelper.Value.Protect(simpleValue)
						: commonPropertyInfo.Converter.UiToMste(simpleValue);

					@file.Value.Root.Add(new XElement(_propertyElementName,
														new XAttribute(_propertyIdAttributeName, value.Key),
														new XAttribute(_propertyTypeAttributeName, type),
														new XAttribute(_propertyValueAttributeName, stringValue ?? string.Empty)
														)
										);
				}
				else
				if (commonGridInfo != null &&
					gridValueObject != null)
				{
					// Each grid's writer emits Property ids that match the cases in Deserialize's
					// switch (30000, 31300, 5402, 20202, 5501, 5503, 5425); grid ids not listed
					// here are dropped.
					switch ((DeviceSettingsGridId)commonGridInfo.Id)
					{
						case DeviceSettingsGridId.WeeklyTimer:
							this.SerializeNamedFieldsGrid(@file,
								30000,
								gridValueObject,
								_weeklyTimerPropertyToFieldMap,
								_weeklyTimerRowType);
							break;

						case DeviceSettingsGridId.Emails:
							this.SerializeNamedFieldsGrid(@file,
								31300,
								gridValueObject,
								_emailReportPropertyToFieldMap,
								_emailReportRowType);
							break;

						case DeviceSettingsGridId.InputMediaType:
							this.SerializeInputMediaTypeGrid(@file, gridValueObject);
							break;

						case DeviceSettingsGridId.TrayGroup:
							this.SerializeTrayGroupGrid(@file, gridValueObject);
							break;

						case DeviceSettingsGridId.MediaWeightAndDuplexMode:
							this.SerializeMediaWeightAndDuplexGrid(@file, gridValueObject);
							break;

						case DeviceSettingsGridId.CassettesPaperConfirmation:
							this.SerializeCassettesPaperConfirmationGrid(@file, gridValueObject);
							break;

						default:
							break;
					}
				}
			}

			XDocument resultDoc = @file.IsValueCreated ? @file.Value : null;
			return resultDoc;
		}

		/// <summary>
		/// All entries are merged into the same outValues and additionalSettings. For simple
		/// properties, the first entry that supplies an id keeps it, because Deserialize only adds
		/// ids that are not yet present.
		/// </summary>
		private DeviceSettingsValues DeserializeZip(Stream stream, Dictionary<int, string> additionalSettings, IDeviceControllerAdapter deviceController = null)
		{
			var pairs = this._zipService.Extract(stream);

			var outValues = new DeviceSettingsValues();

			foreach (KeyValuePair<string, MemoryStream> pair in pairs)
			{
				XDocument file = XDocument.Load(pair.Value);
				this.Deserialize(file, outValues, additionalSettings, deviceController);
			}

			return outValues;
		}

		/// <summary>
		/// Reads direct Property children of the root. Mapped ids and password-policy ids go to the
		/// switch below, and other ids are kept as raw XML in additionalSettings. outValues is
		/// filled in place and may already hold values from earlier archive entries.
		/// </summary>
		private void Deserialize(XDocument file, DeviceSettingsValues outValues,
			Dictionary<int, string> additionalSettings, IDeviceControllerAdapter deviceController = null)
		{
			var passwordHelper = new Lazy<EncryptionDesHelper>(() => new EncryptionDesHelper(false));

			if (outValues == null)
			{
				throw new ArgumentNullException("outValues");
			}

			var map = this._propertyMap.GetAllPropertiesWithAdvanced();

			// Null when the root name is not one of the four known tags; this only changes how
			// unmapped elements are stored.
			var category = GetSettingsCategory(file.Root);

			foreach (var element in file.Root.Elements(_propertyElementName))
			{
				var idAsString = GetAttributeValue(element, _propertyIdAttributeName);
				int idAsInt;

				// Elements with a missing, blank or non-numeric id are skipped without logging.
				if (string.IsNullOrWhiteSpace(idAsString)
					|| !int.TryParse(idAsString, out idAsInt))
				{
					continue;
				}

				var id = idAsInt;

				// Ids in the two password-policy lists never go to additionalSettings; unless they
				// are also in the map, the default branch finds no entry and they produce no value
				// either.
				if (!map.Keys.Contains(id)
					&& !PasswordPolicySettingsIds.PasswordPolicProperties.Contains(id)
					&& !PasswordPolicySettingsIds.AccountLockoutProperties.Contains(id))
				{
					// For a repeated unmapped id the first element is kept and later ones are only
					// logged.
					if (additionalSettings.ContainsKey(id))
						this.log.LogDebug("Deserialize(): Property with id = {0} is not supported and skipped.", id);
					else
					{
						// With a known root category, the element is tagged with that category so
						// Serialize can return it to the right document. Without one it is stored
						// untagged, and Serialize then skips it because it has no category
						// attribute.
						string serializeValue = "";
						if (category != null)
						{
							XElement xml = this.SerializeXElment(element.ToString());
							if (xml == null) serializeValue = element.ToString();
							else
							{
								xml.SetAttributeValue(_category, category.ToString());
								serializeValue = xml.ToString();
							}
						}
						else
							serializeValue = element.ToString();

						additionalSettings.Add(id, serializeValue);
						this.log.LogDebug("Deserialize(): Property with id = {0} is not supported (added to additional settings to set)."
							, id);
					}
					continue;
				}

				// Grid ids are handled before the generic path. Ids 5501 and 5503 both fill the
				// MediaWeightAndDuplexMode grid keyed by 5500, so their rows merge by cassette
				// name through FindOrAddRow.
				switch (id)
				{
					case 30000:
						this.DeserializeNamedFieldsGrid(element, outValues,
							DeviceSettingsGridId.WeeklyTimer,
							_weeklyTimerFieldToPropertyMap);
						break;

					case 31300:
						this.DeserializeNamedFieldsGrid(element, outValues,
							DeviceSettingsGridId.Emails,
							_emailReportFieldToPropertyMap);
						break;

					case 5402:
						this.DeserializeInputMediaTypeGrid(element, outValues);
						break;

					case 20202:
						this.DeserializeTrayGroupGrid(element, outValues);
						break;

					case 5501:
						this.DeserializeTuplesGrid(element, outValues,
							DeviceSettingsGridId.MediaWeightAndDuplexMode,
							5500, 5501);
						break;

					case 5503:
						this.DeserializeTuplesGrid(element, outValues,
							DeviceSettingsGridId.MediaWeightAndDuplexMode,
							5500, 5503);
						break;

					case 5425:
						this.DeserializeTuplesGrid(element, outValues,
							DeviceSettingsGridId.CassettesPaperConfirmation,
							5400, 5425);
						break;
					default:
						string valueAsString;
						// For a list-typed simple property, only the value of the first Item child
						// is used.
						bool isList = string.Equals(
							GetAttributeValue(element, _propertyTypeAttributeName),
							_propertyTypeList);

						if (isList)
						{
							XElement subElement = element.Element(_itemElementName);
							if (subElement == null)
							{
								this.log.LogError("List property node is absent");
							}
							// A list with no Item child leaves the value null, so the property is
							// skipped after the error is logged.
							valueAsString = subElement != null
								? GetAttributeValue(subElement, _propertyValueAttributeName)
								: null;
						}
						else
						{
							valueAsString = GetAttributeValue(element, _propertyValueAttributeName);
						}


						PropertyMapEntry entry;
						if (valueAsString != null &&
							map.TryGetValue(id, out entry))
						{
							var propertyInfo = entry as CommonPropertyInfo;
							if (propertyInfo != null)
							{
								// The supported parameter type is fetched only when a controller
								// was passed and the converter depends on it; otherwise the
								// converter receives 0.
								byte mask = (deviceController != null && propertyInfo.Converter.DependsOnSpType)
									? deviceController.GetSupportedParameterType(propertyInfo.SupportedParametersId)
									: (byte)0;
								// A null UI value means the converter could not map the MSTE text,
								// and the property is dropped.
								var uiValue = propertyInfo.Converter.MsteToUi(valueAsString, mask);

								if (uiValue != null)
								{
									// Both password flags are checked on their own, so a property
									// with both flags is salted and then unprotected, in that
									// order.
									if (propertyInfo.PasswordPropertyInfo.IsPassword)
									{
										uiValue = EncryptionDesHelper.AddSalt(uiValue);
									}
									if (propertyInfo.PasswordPropertyInfo.IsFilePassword)
									{
										uiValue = passwordHelper.Value.Unprotect(uiValue);
									}
									// The first value read for an id wins; later duplicates are
									// only logged.
									if (!outValues.ContainsKey(id))
									{
										outValues.Add(id, uiValue);
									}
									else
										this.log.LogDebug("Deserialize(): Property with id = {0} already exists in main properties dictionary."
											, id);
								}
							}
						}
						break;
				}
			}
		}

		/// <summary>
		/// XElement.Parse throws XmlException for malformed text; this overload does not catch it.
		/// </summary>
		public object GetPropertyValue(string element)
		{
			return GetPropertyValue(XElement.Parse(element));
		}

		/// <summary>
		/// The type attribute chooses the result. list gives an ArrayList built recursively from
		/// Item children only; null gives null; spair gives a KeyValuePair of the key and value
		/// attributes. With a value attribute, simple types are parsed, for example type="integer"
		/// value="12" gives a boxed 12. Without one, the type text is read as a type name.
		/// </summary>
		public object GetPropertyValue(XElement element)
		{
			string type = GetAttributeValue(element, _propertyTypeAttributeName);
			object value;
			if (type.Equals(_propertyTypeList))
			{
				ArrayList list = new ArrayList();
				foreach (XElement item in element.Elements())
				{
					if (item != null && item.Name.LocalName.Equals(_itemElementName))
						list.Add(GetPropertyValue(item));
				}
				value = list;
			}
			else
			if (type.Equals(_propertyTypeNull))
			{
				value = null;
			}
			else
			if (type.Equals(_propertyTypeSpair))
			{
				// Missing key or value attributes give null members in the pair rather than an
				// error.
				try
				{
					string valueAttr = GetAttributeValue(element, _propertyValueAttributeName);
					string keyAttr = GetAttributeValue(element, _keyAttributeName);
					value = new KeyValuePair<string, string>(keyAttr, valueAttr);
				}
				catch (FormatException e)
				{
					this.log.LogError(string.Format("GetPropertyValue(): Exception occurred during obtaining value for element with type = '{0}': {1}",
											type, e.ToString()));
					value = null;
				}
			}
			else
			{
				XAttribute valAttr = element.Attribute(_propertyValueAttributeName);

				if (valAttr != null)
				{
					// A value that fails to parse logs the FormatException and gives null, and so
					// does an unknown type that has a value attribute.
					try
					{
						if (type.Equals(_propertyTypeBoolean))
							value = Boolean.Parse(valAttr.Value);
						else
						if (type.Equals(_propertyTypeInteger))
							value = Int32.Parse(valAttr.Value);
						else
						if (type.Equals(_propertyTypeDecimal))
							value = Decimal.Parse(valAttr.Value);
						else
						if (type.Equals(_propertyTypeString))
							value = valAttr.Value;
						else
							value = null;
					}
					catch (FormatException e)
					{
						this.log.LogError(string.Format("GetPropertyValue(): FormatException occurred during obtaining value for element with type = '{0}': {1}",
							type, e.ToString()));
						value = null;
					}
				}
				else
				{
					try
					{
						// One namespace prefix is swapped for the controller types namespace, so
						// that Assembly.GetType can find the class in the assembly that holds
						// BaseDeviceControllerType.
						if (type.Contains("Fenvevo.Device.Controllers.DeviceController.Types"))
						{
							type = type.Replace("Fenvevo.Device.Controllers.DeviceController.Types","OBROVIK.AccessDevice.DeviceController.Types");
						}
						// The type must be in that assembly and have a parameterless constructor.
						// Any exception from lookup, construction or ParceXmlElement is logged and
						// turns into null.
						Type notifyType = typeof(BaseDeviceControllerType).GetTypeInfo().Assembly.GetType(type);
						if (notifyType == null)
						{
							value = null;
						}
						else
						{
							object instance = Activator.CreateInstance(notifyType);
							if ((instance is BaseDeviceControllerType))
							{
								BaseDeviceControllerType notify = instance as BaseDeviceControllerType;
								notify.ParceXmlElement(element.ToXmlElement());
								value = notify;
							}
							else
							{
								value = null;
							}
						}
					}
					catch (Exception e)
					{
						this.log.LogError(string.Format("GetPropertyValue(): Exception occurred during obtaining value for serialized element with type = '{0}': {1}",
							type, e.ToString()));
						value = null;
					}
				}
			}
			return value;
		}

		/// <summary>
		/// Returns the raw value text for string, boolean, integer and decimal types without
		/// parsing, so type="integer" value="abc" returns "abc". Other types, or a missing value
		/// attribute, give an empty string.
		/// </summary>
		public string GetValueIfSimplePropertyType(string xmlElement)
		{
			XElement element = XElement.Parse(xmlElement);
			string type = GetAttributeValue(element, _propertyTypeAttributeName);
			try
			{
				if (type.Equals(_propertyTypeString)
				   || type.Equals(_propertyTypeBoolean)
				   || type.Equals(_propertyTypeInteger)
				   || type.Equals(_propertyTypeDecimal)
				   )
				{
					XAttribute valAttr = element.Attribute(_propertyValueAttributeName);
					if (valAttr != null)
					{
						return valAttr.Value;
					}
				}
			}
			catch (FormatException e)
			{
				this.log.LogError(string.Format("GetValueIfSimplePropertyType(): FormatException occurred during obtaining value for element with type = '{0}': {1}",
					type, e.ToString()));
			}
			return string.Empty;
		}

		#endregion

		#region Static methods converter
		/// <summary>
		/// These tags must match the strings in GetSettingsCategory, or a serialized file would
		/// read back with no category.
		/// </summary>
		private static string GetRootTagName(DeviceSettingsUICategory category)
		{
			string result;
			switch (category)
			{
				case DeviceSettingsUICategory.Default:
					result = "DeviceDefaultSettings_v5_2";
					break;
				case DeviceSettingsUICategory.Network:
					result = "DeviceNetworkSettings_v5_2";
					break;
				case DeviceSettingsUICategory.System:
					result = "DeviceSystemSettings_v5_2";
					break;
				case DeviceSettingsUICategory.Advanced:
					result = "DeviceAdvancedSettings_v5_2";
					break;
				default:
					result = null;
					break;
			}
			return result;

		}

		private static string GetFileName(DeviceSettingsUICategory category)
		{
			string result;
			switch (category)
			{
				case DeviceSettingsUICategory.Default:
					result = _fileNameDefault;
					break;
				case DeviceSettingsUICategory.Network:
					result = _fileNameNetwork;
					break;
				case DeviceSettingsUICategory.System:
					result = _fileNameSystem;
					break;
				case DeviceSettingsUICategory.Advanced:
					result = _fileNameAdvanced;
					break;
				default:
					result = null;
					break;
			}
			return result;
		}

		/// <summary>
		/// XName.ToString includes any namespace in braces, so a namespaced root matches no case
		/// and gives null.
		/// </summary>
		private static DeviceSettingsUICategory? GetSettingsCategory(XElement rootElement)
		{
			switch (rootElement.Name.ToString())
			{
				case "DeviceDefaultSettings_v5_2":
					return DeviceSettingsUICategory.Default;
				case "DeviceNetworkSettings_v5_2":
					return DeviceSettingsUICategory.Network;
				case "DeviceSystemSettings_v5_2":
					return DeviceSettingsUICategory.System;
				case "DeviceAdvancedSettings_v5_2":
					return DeviceSettingsUICategory.Advanced;
				default:
					return null;
			}
		}

		/// <summary>
		/// Null when the attribute is absent; callers handle null as "skip" or "no value".
		/// </summary>
		private static string GetAttributeValue(XElement element, string attributeName) =>
			element.Attribute(attributeName)?.Value;

		/// <summary>
		/// The boolean check wins over the uint check. Example: a property with a uint constraint
		/// and a non-map converter gives "integer"; a MapConverter whose Mste is Boolean and which
		/// has a "True" value gives "boolean"; anything else gives "string".
		/// </summary>
		private string GetMsteType(CommonPropertyInfo property)
		{
			var constraints = this._valuesValidator.GetPropertyConstraints(property.Id);
			bool isUint32 = constraints != null && constraints.Type == "uint";
			var converter = property.Converter as MapConverter;
			bool IsBoolean =
				converter != null &&
				converter.Mste == MsteValueType.Boolean &&
				converter.Values.Any(item => item.MsteValue == _valueTrue);

			string type = IsBoolean ? _propertyTypeBoolean : (isUint32 ? _propertyTypeInteger : _propertyTypeString);
			return type;
		}

		/// <summary>
		/// An empty row list writes nothing and does not create the document, so grids with no
		/// usable rows cannot make a category non-null.
		/// </summary>
		private void AddGridToFile(Lazy<XDocument> file, int id, List<XElement> rowsXmls)
		{
			if (rowsXmls.Count == 0) return;
			file.Value.Root.Add(new XElement(_propertyElementName,
												new XAttribute(_propertyIdAttributeName, id),
												new XAttribute(_propertyTypeAttributeName, _propertyTypeList),
												rowsXmls
												)
								);
		}

		/// <summary>
		/// The id must be in GetAllPropertiesMap with a CommonPropertyInfo using a MapConverter;
		/// otherwise the indexer or one of the casts throws.
		/// </summary>
		private MapConverter GetMapConverter(int propertyId)
		{
			var property = (CommonPropertyInfo)this._propertyMap.GetAllPropertiesMap()[propertyId];
			return (MapConverter)property.Converter;
		}

		/// <summary>
		/// Linear search for the row whose keyId value equals key as a string, skipping null rows.
		/// When none matches, a new row holding only the key is appended to rows and returned, so
		/// callers can add value properties to it in place.
		/// </summary>
		private DeviceSettingsValues FindOrAddRow(List<DeviceSettingsValues> rows,
		                                          int keyId, string key)
		{
			foreach (DeviceSettingsValues row in rows)
			{
				object idAsObject;

				if (row != null &&
					row.TryGetValue(keyId, out idAsObject) &&
					(idAsObject as string) == key)
				{
					return row;
				}
			}

			var newRow =
				new DeviceSettingsValues
				{ { keyId, key } };

			rows.Add(newRow);

			return newRow;
		}
		#endregion
		#region serialize grids
		/// <summary>
		/// Each row that has both 5400 and 5402 becomes one spair Item with key from 5400 and value
		/// from 5402; rows missing either are skipped.
		/// </summary>
		private void SerializeInputMediaTypeGrid(Lazy<XDocument> file,
												 List<DeviceSettingsValues> gridValue)
		{
			List<XElement> cassettesList = new List<XElement>();

			foreach (DeviceSettingsValues row in gridValue)
			{
				if (row == null)
					continue;

				object cassetteValue;
				object media8Value;

				if (row.TryGetValue(5400, out cassetteValue) &&
				   row.TryGetValue(5402, out media8Value))
				{
					cassettesList.Add(
						new XElement(_itemElementName,
							new XAttribute(_propertyTypeAttributeName, _propertyTypeSpair),
							new XAttribute(_keyAttributeName, cassetteValue as string),
							new XAttribute(_propertyValueAttributeName, media8Value as string)));
				}
			}

			this.AddGridToFile(file, 5402, cassettesList);
		}

		/// <summary>
		/// Values are checked against the UI values of the two map converters and stored as they
		/// are, without conversion; pairs naming an unknown cassette or media type are dropped.
		/// </summary>
		private void DeserializeInputMediaTypeGrid(XElement gridElement,
		                                           DeviceSettingsValues outValues)
		{
			var cassettesConverter = this.GetMapConverter(5400); //имя кассеты
			var media8Converter = this.GetMapConverter(5402); //тип бумаги
			object value;

			// Rows already stored for this grid are reused, so several archive entries merge into
			// one grid instead of replacing each other.
			var rows = outValues.TryGetValue((int)DeviceSettingsGridId.InputMediaType, out value) ?
				(List<DeviceSettingsValues>)value :
				new List<DeviceSettingsValues>();

			foreach (XElement pairElement in gridElement.Elements())
			{
				string cassetteName = GetAttributeValue(pairElement, _keyAttributeName);
				string media8Type = GetAttributeValue(pairElement, _propertyValueAttributeName);

				bool isCassetteExists = cassettesConverter.Values.Any(v => v.UIValue == cassetteName);
				bool isMedia8Exists = media8Converter.Values.Any(v => v.UIValue == media8Type);

				if (!isCassetteExists || !isMedia8Exists)
					continue;

				var row = this.FindOrAddRow(rows, 5400, cassetteName);
				row[5402] = media8Type;
			}

			if (rows.Count > 0)
				outValues[(int)DeviceSettingsGridId.InputMediaType] = rows;
		}

		private void SerializeTrayGroupGrid(Lazy<XDocument> file,
											 List<DeviceSettingsValues> gridValue)
		{
			List<XElement> rows = new List<XElement>();

			foreach (DeviceSettingsValues row in gridValue)
			{
				if (row == null)
					continue;

				var xmlRow =
					new XElement(_itemElementName,
						new XAttribute(_propertyTypeAttributeName, _propertyTypeList));

				// Only entries that ForEachValue reports with property id 10000006 become string
				// Items in the row list.
				row.ForEachValue((propertyId, value) =>
				{
					if (propertyId == 10000006) // Input Tray Assignuem
					{
						xmlRow.Add(new XElement(_itemElementName,
												new XAttribute(_propertyTypeAttributeName, _propertyTypeString),
												new XAttribute(_propertyValueAttributeName, value)
												)
									);
					}
				});

				// Rows with no such entries are not written.
				if (xmlRow.HasElements) rows.Add(xmlRow);
			}

			this.AddGridToFile(file, 20202, rows);
		}

		/// <summary>
		/// Each child list becomes a new row, and its Item values are kept only when they are UI
		/// values of the 10000006 converter. Rows are appended, not merged by key, and rows with no
		/// valid values are dropped.
		/// </summary>
		private void DeserializeTrayGroupGrid(XElement gridElement,
		                                      DeviceSettingsValues outValues)
		{
			var cassettesConverter = this.GetMapConverter(10000006);
			object value;

			var rows = outValues.TryGetValue(20202, out value) ?
				(List<DeviceSettingsValues>)value :
				new List<DeviceSettingsValues>();

			foreach (XElement pairElement in gridElement.Elements())
			{
				var row = new DeviceSettingsValues();

				foreach (XElement item in pairElement.Elements())
				{
					string cassetteName = GetAttributeValue(item, _propertyValueAttributeName);

					bool isCassetteExists = cassettesConverter.Values.Any(v => v.UIValue == cassetteName);

					if (!isCassetteExists)
						continue;

					row.Add(cassetteName, 10000006, true);
				}

				if (row.Count != 0)
					rows.Add(row);
			}

			if (rows.Count != 0)
				outValues[(int)DeviceSettingsGridId.TrayGroup] = rows;
		}

		/// <summary>
		/// One input grid is written as two Property elements, 5501 and 5503, each holding
		/// key/value tuples keyed by the row's 5500 value; Deserialize merges them back into one
		/// grid.
		/// </summary>
		private void SerializeMediaWeightAndDuplexGrid(Lazy<XDocument> file,
													   List<DeviceSettingsValues> gridValue)
		{
			List<XElement> mediaInTray = new List<XElement>();
			List<XElement> mediaWeightSet = new List<XElement>();

			foreach (DeviceSettingsValues row in gridValue)
			{
				if (row == null)
					continue;

				object cassetteName;
				// Rows without the key property 5500 cannot be matched on read-back and are
				// skipped.
				if (!row.TryGetValue(5500, out cassetteName))
					continue;

				this.AddMsteTupleRow(mediaInTray, (string)cassetteName, row, 5501);
				this.AddMsteTupleRow(mediaWeightSet, (string)cassetteName, row, 5503);
			}

			this.AddGridToFile(file, 5501, mediaInTray);
			this.AddGridToFile(file, 5503, mediaWeightSet);
		}

		/// <summary>
		/// Each row's first child is the key and its second the value; further children are
		/// ignored. Example: a row holding "A" then "2" is kept only if "A" is a UI value of the
		/// key converter and the value converter maps "2" to a non-null UI value; it then sets that
		/// value on the row keyed "A", creating the row if needed.
		/// </summary>
		private void DeserializeTuplesGrid(XElement gridElement,
		                                   DeviceSettingsValues outValues,
		                                   DeviceSettingsGridId gridId,
		                                   int keyPropertyId,
		                                   int valuePropertyId)
		{
			var cassettesConverter = this.GetMapConverter(keyPropertyId);
			var valueConverter = this.GetMapConverter(valuePropertyId);
			object value;

			var rows = outValues.TryGetValue((int)gridId, out value) ?
				(List<DeviceSettingsValues>)value :
				new List<DeviceSettingsValues>();

			foreach (XElement row in gridElement.Elements())
			{
				var keyElement = row.Elements().FirstOrDefault();
				var valueElement = row.Elements().Skip(1).FirstOrDefault();

				if (keyElement == null || valueElement == null)
					continue;

				string keyValue = GetAttributeValue(keyElement, _propertyValueAttributeName);
				string valueValue = GetAttributeValue(valueElement, _propertyValueAttributeName);

				var uiValue = valueConverter.MsteToUi(valueValue);
				bool isCassetteExists = cassettesConverter.Values.Any(v => v.UIValue == keyValue);

				if (!isCassetteExists || uiValue == null)
					continue;

				var msteRow = this.FindOrAddRow(rows, keyPropertyId, keyValue);

				msteRow[valuePropertyId] = uiValue;
			}

			if (rows.Count != 0)
				outValues[(int)gridId] = rows;
		}

		private void AddMsteTupleRow(List<XElement> rowsXmls, string key,
									 DeviceSettingsValues row, int valuePropId)
		{
			object value;

			PropertyMapEntry entryProperty = null;
			CommonPropertyInfo property;

			bool isHas =
				row.TryGetValue(valuePropId, out value) &&
				this._propertyMap.GetAllPropertiesMap().TryGetValue(valuePropId, out entryProperty);
			// The cast and assignment run only when the value and map entry were both found,
			// thanks to short-circuiting.
			if (!isHas || (property = entryProperty as CommonPropertyInfo) == null)
				return;

			string type = this.GetMsteType(property);

			// Writes a list Item holding a string key Item and a value Item whose type comes from
			// GetMsteType, matching the first and second children that DeserializeTuplesGrid
			// reads.
			rowsXmls.Add(
				new XElement(_itemElementName,
					new XAttribute(_propertyTypeAttributeName, _propertyTypeList),
					new XElement(_itemElementName,
						new XAttribute(_propertyTypeAttributeName, _propertyTypeString),
						new XAttribute(_propertyValueAttributeName, key)),
					new XElement(_itemElementName,
						new XAttribute(_propertyTypeAttributeName, type),
						new XAttribute(_propertyValueAttributeName, property.Converter.UiToMste((string)value)))));
		}

		/// <summary>
		/// Same tuple layout as the media weight grid, keyed by 5400 with value property 5425,
		/// written under Property id 5425 so that Deserialize's 5425 case reads it back.
		/// </summary>
		private void SerializeCassettesPaperConfirmationGrid(Lazy<XDocument> file,
															 List<DeviceSettingsValues> gridValue)
		{
			List<XElement> cassettesList = new List<XElement>();

			foreach (DeviceSettingsValues row in gridValue)
			{
				if (row == null)
					continue;

				object cassetteName;
				if (!row.TryGetValue(5400, out cassetteName))
					continue;

				this.AddMsteTupleRow(cassettesList, (string)cassetteName, row, 5425);
			}

			this.AddGridToFile(file, 5425, cassettesList);
		}
		#endregion

		#region Seriliaze named field grid
		/// <summary>
		/// Builds one Item per row, typed with rowType, and adds one converted field per fieldNames
		/// entry present in the row as a string with a CommonPropertyInfo map entry; rows with no
		/// such field are left out.
		/// </summary>
		private void SerializeNamedFieldsGrid(Lazy<XDocument> file, int gridId,
											  List<DeviceSettingsValues> gridValue,
											  Dictionary<int, string> fieldNames,
											  string rowType)
		{
			var map = this._propertyMap.GetAllPropertiesMap();

			var rowsXmls = new List<XElement>();

			foreach (DeviceSettingsValues row in gridValue)
			{
				if (row == null)
					continue;

				var rowNode = new XElement(_itemElementName,
				                           new XAttribute(_propertyTypeAttributeName, rowType));

				foreach (var pair in fieldNames)
				{
					object value;

					PropertyMapEntry entryProperty;
					CommonPropertyInfo property = null;

					bool isValid =
						row.TryGetValue(pair.Key, out value) && value is string &&
						map.TryGetValue(pair.Key, out entryProperty) &&
						(property = entryProperty as CommonPropertyInfo) != null;
					if (!isValid)
						continue;

					// A name such as "EventReportItems.AddPaper" is passed as the segments
					// EventReportItems and AddPaper to AddStringValue, and the element it returns
					// receives the value attribute.
					var fieldNode = rowNode.AddStringValue(pair.Value.Split('.'));
					var msteValue = property.Converter.UiToMste((string)value);
					fieldNode.SetAttributeValue(_propertyValueAttributeName, msteValue);
				}

				if (rowNode.HasElements)
					rowsXmls.Add(rowNode);
			}

			this.AddGridToFile(file, gridId, rowsXmls);
		}

		/// <summary>
		/// Unlike the tuple grids, this starts from an empty row list and replaces any grid already
		/// stored under gridId.
		/// </summary>
		private void DeserializeNamedFieldsGrid(XElement gridElement,
		                                        DeviceSettingsValues outValues,
		                                        DeviceSettingsGridId gridId,
		                                        Dictionary<string, int> fieldNames)
		{
			var map = this._propertyMap.GetAllPropertiesMap();
			var rows = new List<DeviceSettingsValues>();

			foreach (XElement row in gridElement.Elements())
			{
				DeviceSettingsValues rowData = new DeviceSettingsValues();

				// Only leaf elements carry values. Example: a row with EventReportItems containing
				// AddPaper gives the path "EventReportItems.AddPaper", which maps to 10000008; a
				// direct child Subject gives "Subject".
				var fields = row.Descendants().Where(el => !el.HasElements);
				foreach (var field in fields)
				{
					string valueAsString = GetAttributeValue(field, _propertyValueAttributeName);
					if (string.IsNullOrWhiteSpace(valueAsString)) continue;

					string fieldPath = field.Name.LocalName;
					if (field.Parent != row)
						fieldPath = string.Format("{0}.{1}", field.Parent.Name.LocalName, fieldPath);

					int outPropId;
					PropertyMapEntry entryProperty;
					CommonPropertyInfo property;
					string uiValue = null;

					// A field is dropped when its path is unknown, its id lacks a
					// CommonPropertyInfo, or the converter returns null; blank values were already
					// skipped above.
					bool isHas =
						fieldNames.TryGetValue(fieldPath, out outPropId) &&
						map.TryGetValue(outPropId, out entryProperty) &&
						(property = entryProperty as CommonPropertyInfo) != null &&
						(uiValue = property.Converter.MsteToUi(valueAsString)) != null;

					if (isHas)
					{
						rowData[outPropId] = uiValue;
					}
				}

				if (rowData.Count > 0)
				{
					rows.Add(rowData);
				}
			}

			if (rows.Count > 0)
			{
				outValues[(int)gridId] = rows;
			}
		}
		#endregion


		/// <summary>
		/// Returns null instead of throwing when the text is not well-formed XML; the pass-through
		/// paths use this to test whether a stored string is an element.
		/// </summary>
		XElement SerializeXElment(string data)
		{
			try
			{
				return XElement.Parse(data);
			}
			catch (XmlException)
			{
				return null;
			}
		}
	}
}
