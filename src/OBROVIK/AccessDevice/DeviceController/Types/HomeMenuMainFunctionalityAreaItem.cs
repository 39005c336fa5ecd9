/*
 * Models one entry of a home menu's main functionality area: a type, a name, an optional id, and
 * registered and available flags. Constructors chain down to the three-argument one, which sets
 * only Id, Name and Type; Create adds the Available flag on top of that. Equals and GetHashCode
 * use Type, Name and Id, so Registered and Available never affect equality. Init lists the
 * properties kept in savePropertiesNames for the base type.
 */
using System;

namespace OBROVIK.AccessDevice.DeviceController.Types
{
    public sealed class HomeMenuMainFunctionalityAreaItem : BaseDeviceControllerType
    {
        #region public static fields

        /// <summary>
        /// Because this is null, items built without an id have a null Id, and Equals treats two
        /// null ids as equal.
        /// </summary>
        public const string NotInitializedId = null;

        #endregion public fields

        #region public properties

        public string Id { get; set; }
        public string Name { get; set; }
        public bool Registered { get; set; }
        public bool Available { get; set; }
        public HomeMenuMainFunctionalityAreaItemType Type { get; set; }

        #endregion public properties

        #region public methods

        public HomeMenuMainFunctionalityAreaItem()
        {
        }

        /// <summary>
        /// The name defaults to an empty string, not null, so Equals finds an item built here
        /// unequal to one of the same type with a null Name.
        /// </summary>
        public HomeMenuMainFunctionalityAreaItem(HomeMenuMainFunctionalityAreaItemType type):
            this(type, string.Empty)
        {
        }

        public HomeMenuMainFunctionalityAreaItem(HomeMenuMainFunctionalityAreaItemType type, string name ):
            this(type, name, HomeMenuMainFunctionalityAreaItem.NotInitializedId)
        {
        }

        public HomeMenuMainFunctionalityAreaItem(HomeMenuMainFunctionalityAreaItemType type, string name, string id )
        {
            this.Id = id;
            this.Name = name;
            this.Type = type;
        }

		public static HomeMenuMainFunctionalityAreaItem Create(HomeMenuMainFunctionalityAreaItemType type, string name, bool available) {
			return new HomeMenuMainFunctionalityAreaItem(type, name) { Available = available };
		}


		public bool IsOptionalFunctionButton() {
            return Type == HomeMenuMainFunctionalityAreaItemType.FAX
                        || Type == HomeMenuMainFunctionalityAreaItemType.FAX_BOX
                        || Type == HomeMenuMainFunctionalityAreaItemType.FAX_POLLING_BOX
                        || Type == HomeMenuMainFunctionalityAreaItemType.FIERY;
        }

        /// <summary>
        /// Only these three types carry a meaningful Id; ToString uses this check to decide whether
        /// Id and Type are printed.
        /// </summary>
        public bool IsIdentifiable() {
            return Type == HomeMenuMainFunctionalityAreaItemType.WIZARD
                        || Type == HomeMenuMainFunctionalityAreaItemType.PROGRAM
                        || Type == HomeMenuMainFunctionalityAreaItemType.APPLICATION;
        }

        public override bool Equals(object obj)
        {
            bool result = false;

            HomeMenuMainFunctionalityAreaItem otherItem = obj as HomeMenuMainFunctionalityAreaItem;
            if (null != otherItem)
            {
                result = true;

                result = result && (Type == otherItem.Type);
                // A null Name matches only a null Name; otherwise an ordinal comparison is used,
                // so the match is case-sensitive and culture-independent.
                result = result && ((otherItem.Name == null && Name == null) || (otherItem.Name != null && Name != null && 0 == string.CompareOrdinal(Name, otherItem.Name)));
                result = result && ((otherItem.Id == null && Id == null) || (otherItem.Id != null && Id != null && 0 == string.CompareOrdinal(Id, otherItem.Id)));
            }

            return result;
        }

        public override int GetHashCode()
        {
            // Each null field adds nothing to the XOR. Equal items have equal Id, Name and Type,
            // so they get equal hashes.
            int result = 0;
            if (null != Id)
            {
                result ^= Id.GetHashCode();
            }
            if (null != Name)
            {
                result ^= Name.GetHashCode();
            }
            result ^= Type.GetHashCode();

            return result;
        }

        public override string ToString()
        {
            string result = string.Empty;

            // For example, a FAX item prints only its name and Registered flag, while a PROGRAM
            // item also prints its Id and Type.
            if (!IsIdentifiable())
            {
                result = string.Format("name: {0}; registered: {1}", Name, Registered);
            }
            else
            {
                result = string.Format("id: {0}; name: {1}; type: {2}; registered: {3}", Id, Name, Type, Registered);
            }

            return result;
        }


        #endregion public methods

        #region protected methods

        protected override void Init()
        {
            // Available is not added to this list, unlike the other four properties.
            savePropertiesNames.Add("Id");
            savePropertiesNames.Add("Name");
            savePropertiesNames.Add("Registered");
            savePropertiesNames.Add("Type");
        }

        #endregion protected methods
    }
}
