using System.Collections.Generic;
using System.Linq;
using OBROVIK.AccessDevice.DeviceController.Types;
using OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.FeatureExtention.HyPasApplicationManagement;
using System;
using OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.PanelSettings;
using System.Globalization;

namespace OBROVIK.AccessDevice.DeviceController.SOAP.SoapAdapters
{
	/// <summary>
	/// Evaluator class which fixes ids in 'reordered' functions list
	/// </summary>
	/// <remarks>
	/// An Object that defines reordering of features of the customized operation panel is the TYPE that
	/// we does not have the concept that the identification number gets attached to it. 
	/// This class is used to match reordered list of functions with initial the list of functions.
	/// </remarks>
	public sealed class FunctionItemEvaluatorStrategy
	{
		#region Instance methods

		/// <summary>
		/// Method that updates ids of items in container
		/// </summary>
		/// <param name="sourceItems">Initial collection with items which contain needed data 
		/// about identification and type of function</param>
		/// <param name="destinationItems">New collection of functions 'reordered' (not completed) </param>
		/// <effects>
		/// Updates ids of items in container destinationItems accordance to initial items list
		/// </effects>
		public void EvaluateItemIdByName(IEnumerable<HomeMenuMainFunctionalityAreaItem> sourceItems, List<HomeMenuMainFunctionalityAreaItem> destinationItems)
		{
			// Source items are grouped by name so that several entries sharing one name are
			// matched as a block against destination entries with the same name.
			List<IGrouping<string, HomeMenuMainFunctionalityAreaItem>> groups = sourceItems
				.GroupBy(x => x.Name)
				.ToList();

			foreach (var group in groups)
			{
				// Names are compared ordinally, so case or culture differences make entries
				// unmatched.
				List<HomeMenuMainFunctionalityAreaItem> foundItems = destinationItems
					.FindAll(x => string.CompareOrdinal(x.Name, group.Key) == 0);

				// A group is filled only when the destination holds at least as many same-named
				// entries; otherwise it is skipped and its items keep their old ids and types.
				if (group.Count() <= foundItems.Count)
				{
					AssignItemId(group, foundItems);
				}
			}
		}

		#endregion

		#region Supportable methods

		private static void AssignItemId(IGrouping<string, HomeMenuMainFunctionalityAreaItem> group, List<HomeMenuMainFunctionalityAreaItem> foundItems)
		{
			int groupItemsCount = group.Count();
			// Matching is positional: the i-th source item of a name takes the id and type of the
			// i-th destination item of that name, so two same-named entries swap identities if
			// their relative order differs.
			for (int i = 0; i < groupItemsCount; i++)
			{
				HomeMenuMainFunctionalityAreaItem item = group.ElementAt(i);
				item.Id = foundItems[i].Id;
				item.Type = foundItems[i].Type;
			}
		}

		/// <summary>
		/// A workflow entry becomes either PROGRAM or WIZARD, so both count as workflow-backed
		/// items here.
		/// </summary>
		public static bool IsProgramOrWizard(HomeMenuMainFunctionalityAreaItem item)
		{
			return item.Type == HomeMenuMainFunctionalityAreaItemType.PROGRAM || 
				item.Type == HomeMenuMainFunctionalityAreaItemType.WIZARD;
		}

		public static bool IsApplication(HomeMenuMainFunctionalityAreaItem item)
		{
			return item.Type == HomeMenuMainFunctionalityAreaItemType.APPLICATION;
		}

		#endregion

		#region Convertation methods

		public static HomeMenuMainFunctionalityAreaItem Convert(HYPAS_APPLICATION_ENTRY application)
		{
			return new HomeMenuMainFunctionalityAreaItem
			{
				Id = application.application_number,
				Name = application.application_name,
				Type = HomeMenuMainFunctionalityAreaItemType.APPLICATION
			};
		}

		public static HomeMenuMainFunctionalityAreaItem Convert(WORKFLOW_COMMON_ENTRY workflow)
		{
			HomeMenuMainFunctionalityAreaItem item = new HomeMenuMainFunctionalityAreaItem();
			// Numeric ids are formatted with the invariant culture so the string id does not vary
			// with the server locale.
			item.Id = workflow.id.ToString(CultureInfo.InvariantCulture);
			item.Name = workflow.workflow_name;

			// Any display type other than PROGRAM is treated as a wizard.
			if (workflow.display_type == WORKFLOW_DISPLAY_TYPE.PROGRAM)
			{
				item.Type = HomeMenuMainFunctionalityAreaItemType.PROGRAM;
			}
			else
			{
				item.Type = HomeMenuMainFunctionalityAreaItemType.WIZARD;
			}

			return item;
		}

		public static HomeMenuMainFunctionalityAreaItem Convert(PANEL_PROGRAM_IDENTIFICATION_ENTRY program)
		{
			return new HomeMenuMainFunctionalityAreaItem
			{
				Id = program.program_id.ToString(CultureInfo.InvariantCulture),
				Name = program.name,
				Type = HomeMenuMainFunctionalityAreaItemType.PROGRAM
			};
		}

		#endregion
	}
}
