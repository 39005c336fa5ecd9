using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using Microsoft.Extensions.Logging;
using OBROVIK.AccessDevice.DeviceController.Core.Adaptors.Soap;
using OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization;
using OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.PanelSettings;
using OBROVIK.AccessDevice.DeviceController.Convertors;
using OBROVIK.AccessDevice.DeviceController.Types;
using RESULT_CODE_TYPE = OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceInformationManagement.DeviceMaintance.RESULT_CODE_TYPE;

namespace OBROVIK.AccessDevice.DeviceController.SOAP.SoapAdapters
{
	public sealed class MessageBoardSettingAdapter : SoapClientService, IMultisetAdjustable
	{
		#region Static fields and constants

		/// <summary>
		/// Adapter logger
		/// </summary>
		private static readonly ILogger<MessageBoardSettingAdapter> logger = OBROVIK.Utility.Common.Log.Logger.Create<MessageBoardSettingAdapter>();

		#endregion

		#region Constructors

		/// <summary>
		/// Constructs an adapter with the specified endpoint address 
		/// </summary>
		public MessageBoardSettingAdapter()
		: base("http://127.0.0.1:9090/ws/km-wsdl/setting/panel_setting")
		{
		}

		#endregion

		#region properties

		/// <summary>
		/// User token
		/// </summary>
		public USERTOKEN_ENTRY UserToken { get; set; }

		/// <summary>
		/// Indicates that message boards multiset is used
		/// </summary>
		public bool IsMultiset { get; set; }

		#endregion

		#region Utility methods

		/// <summary>
		/// Create panel setting service
		/// </summary>
		/// <returns>IPanelSettingService</returns>
		private IPanelSettingService CreatePanelSettingService()
		{
			return new PanelSettingService()
			{
				Url = Url,
				Timeout = Timeout,
				UserToken = UserToken
			};
		}

		/// <summary>
		/// Gets existing message boards from the device
		/// </summary>
		/// <param name="service">Panel setting service instance</param>
		/// <returns>List of message boards entries</returns>
		private List<MessageBoard> GetMessageBoards(IPanelSettingService service)
		{
			List<MessageBoard> messageBoards = new List<MessageBoard>();

			try
			{
				var setMessageEnumerationRequest = new create_digital_note_enumerationRequest();
				// The enumeration is created and then read page by page until the device reports
				// ALL_GET_COMPLETE; a SUCCESS result means more pages follow.
				setMessageEnumerationRequest.number = 0;

				create_digital_note_enumerationResponse setMessageEnumerationResponse = service.create_digital_note_enumeration(setMessageEnumerationRequest);

				if (setMessageEnumerationResponse.result != Core.Services.Soap.DeviceInformationManagement.DeviceMaintance.RESULT_CODE_TYPE.SUCCESS)
				{
					logger.LogError("MessageBoardSettingAdapter.GetMessageBoards(): Get message boards failed. EnumerationResponse.Result == '{0}'", setMessageEnumerationResponse.result);
					throw new DeviceControllerException("UNEXPECTED_RESPONSE");
				}

				get_digital_note_listResponse getMessageListResponse;
				do
				{
					var getMessageListRequest = new get_digital_note_listRequest();
					getMessageListRequest.enumeration = setMessageEnumerationResponse.enumeration;

					getMessageListResponse = service.get_digital_note_list(getMessageListRequest);

					if ((getMessageListResponse.result != RESULT_CODE_TYPE.SUCCESS) && (getMessageListResponse.result != RESULT_CODE_TYPE.ALL_GET_COMPLETE))
					{
						logger.LogError("MessageBoardSettingAdapter.GetMessageBoards(): Get message boards failed. getNotesResponse.Result == '{0}'", getMessageListResponse.result);
						throw new DeviceControllerException("UNEXPECTED_RESPONSE");
					}

					var convertor = new MessageBoardItemConvertor();

					if (getMessageListResponse.information != null)
					{
						foreach (var item in getMessageListResponse.information)
						{
							var messageBoard = convertor.Vo2Ui(item) as MessageBoard;
							if (messageBoard != null)
							{
								messageBoards.Add(messageBoard);
							}
						}
					}
				} while (getMessageListResponse.result != RESULT_CODE_TYPE.ALL_GET_COMPLETE);

				// The enumeration is released only after all pages are read; if this release
				// fails, the whole read fails even though the notes were received.
				try
				{
					var destroyMessageEnumerationRequest = new destroy_digital_note_enumerationRequest();
					destroyMessageEnumerationRequest.enumeration = setMessageEnumerationResponse.enumeration;

					service.destroy_digital_note_enumeration(destroyMessageEnumerationRequest);
				}
				catch (Exception e)
				{
					logger.LogError("MessageBoardSettingAdapter.GetMessageBoards(): destroy_digital_note_enumeration. Exception caught:", e);

					throw;
				}

				return messageBoards;
			}
			catch (Exception e)
			{
				logger.LogError("MessageBoardSettingAdapter.GetMessageBoards(): Exception caught:", e);

				// DeviceControllerException passes through unchanged; any other failure is
				// replaced by a plain exception carrying "UNEXPECTED_RESPONSE".
				if (e is DeviceControllerException)
				{
					throw;
				}
				else
				{
					throw new Exception("UNEXPECTED_RESPONSE");
				}
			}
		}

		/// <summary>
		/// Sets message boards to the device
		/// </summary>
		/// <param name="messageBoards">List of message board entries</param>
		private void SetMessageBoards(IList<MessageBoard> messageBoards)
		{
			IPanelSettingService service = CreatePanelSettingService();

			List<MessageBoard> existed = GetMessageBoards(service);
			List<MessageBoard> changed = new List<MessageBoard>(messageBoards);

			if (!IsMultiset)
			{
				List<MessageBoard> appended;
				List<MessageBoard> updated;
				List<MessageBoard> deleted;

				ObtainChangedBoards(existed, changed, out appended, out updated, out deleted);

				bool isChanged = false;

				// Deletes run before updates and appends, and the list is re-read afterwards, so
				// the positions used for id assignment and reordering match the device's current
				// state.
				if (deleted.Count > 0)
				{
					DeleteMessageBoards(service, deleted.Select(note => note.Id).ToArray());

					isChanged = true;
				}

				if (updated.Count > 0)
				{
					UpdateMessageBoards(service, updated);

					isChanged = true;
				}

				if (appended != null && appended.Count > 0)
				{
					AppendMessageBoards(service, appended);

					isChanged = true;
				}

				if (isChanged)
				{
					existed = GetMessageBoards(service);
				}

				// The appended notes still have id 0 here; they must get their device ids before
				// reordering, because ChangePriority finds each target note by id.
				ObtainNewBoardIdentifiers(existed, appended);

				ChangePriority(service, existed, messageBoards);
			}
			else
			{
				// In multiset mode no diff is made: every existing note is deleted and the whole
				// requested list is added again in request order.
				if (existed.Count > 0)
				{
					DeleteMessageBoards(service, existed.Select(x => x.Id).ToArray());
				}

				if (changed.Count > 0)
				{
					AppendMessageBoards(service, changed);
				}
			}
		}

		/// <summary>
		/// Set new id to message boards after append
		/// </summary>
		/// <param name="sourceBoards">Existed message boards</param>
		/// <param name="appendedBoards">Appended message boards without identifier</param>
		private static void ObtainNewBoardIdentifiers(List<MessageBoard> sourceBoards, List<MessageBoard> appendedBoards)
		{
			if (appendedBoards != null && appendedBoards.Count > 0)
			{
				// Assumes the device lists newly added notes at the end, in the order they were
				// sent; e.g. 5 notes after adding 2 gives start index 3, so the new notes take the
				// ids at positions 3 and 4.
				int startIndexOfAppendedBoards = sourceBoards.Count - appendedBoards.Count();

				foreach (var appendedBoard in appendedBoards)
				{
					appendedBoard.Id = (sourceBoards[startIndexOfAppendedBoards++]).Id;
				}
			}
		}

		/// <summary>
		/// Append message boards to the device
		/// </summary>
		/// <param name="service">Panel setting service instance</param>
		/// <param name="messageBoards">Message boards without identifier to add</param>
		private void AppendMessageBoards(IPanelSettingService service, IEnumerable<MessageBoard> messageBoards)
		{
			try
			{
				List<DIGITAL_NOTE_INFORMATION_ENTRY> list = new List<DIGITAL_NOTE_INFORMATION_ENTRY>();

				MessageBoardItemConvertor convertor = new MessageBoardItemConvertor();

				foreach (MessageBoard message in messageBoards)
				{
					var appendMessage = convertor.Ui2Vo(message) as DIGITAL_NOTE_INFORMATION_ENTRY;

					if (appendMessage != null)
					{
						list.Add(appendMessage);
					}
				}

				service.add_digital_note(list.ToArray());
			}
			catch (Exception e)
			{
				logger.LogError("MessageBoardSettingAdapter.AppendMessageBoards(): Add message boards failed. Exception caught:", e);

				throw;
			}
		}

		/// <summary>
		/// Update message boards on the device
		/// </summary>
		/// <param name="service">Panel setting service instance</param>
		/// <param name="items">Message boards with identifiers to update</param>
		private void UpdateMessageBoards(IPanelSettingService service, IEnumerable<MessageBoard> items)
		{
			try
			{
				List<DIGITAL_NOTE_INFORMATION_ENTRY> list = new List<DIGITAL_NOTE_INFORMATION_ENTRY>();

				MessageBoardItemConvertor convertor = new MessageBoardItemConvertor();
				foreach (MessageBoard message in items)
				{
					var updateMessage = convertor.Ui2Vo(message) as DIGITAL_NOTE_INFORMATION_ENTRY;

					if (updateMessage != null)
					{
						// The priority is left unset on update so that changing content does not
						// change order; order is handled only by ChangePriority.
						updateMessage.prioritySpecified = false;

						list.Add(updateMessage);
					}
				}

				service.update_digital_note(list.ToArray());
			}
			catch (Exception e)
			{
				logger.LogError("MessageBoardSettingAdapter.UpdateMessageBoards(): Update message boards failed. Exception caught:", e);

				throw;
			}
		}

		/// <summary>
		/// Delete message boards from the device by identifiers
		/// </summary>
		/// <param name="service">Panel setting service instance</param>
		/// <param name="identifiers">Message board ids to delete</param>
		private void DeleteMessageBoards(IPanelSettingService service, int[] identifiers)
		{
			try
			{
				service.delete_digital_note(identifiers);
			}
			catch (Exception e)
			{
				logger.LogError("MessageBoardSettingAdapter.DeleteMessageBoards(): Delete message boards failed. Exception caught: ", e);

				throw;
			}
		}

		/// <summary>
		/// Change the priority (order) of message boards on the device
		/// </summary>
		/// <param name="service">Panel setting service instance</param>
		/// <param name="identifier">Message board id to change priority</param>
		/// <param name="direction">Priority - up or down</param>
		private void ChangePriorityDigitalNote(IPanelSettingService service, int identifier, DIGITAL_NOTE_CHANGE_PRIORITY_TYPE direction)
		{
			try
			{
				var request = new change_priority_digital_noteRequest();
				request.id = identifier;
				request.mode = direction;

				service.change_priority_digital_note(request);
			}
			catch (Exception e)
			{
				logger.LogError("MessageBoardSettingAdapter.ChangePriorityDigitalNote(): Change priority message board failed. Exception caught:", e);

				throw;
			}
		}

		/// <summary>
		/// Exchange items from firstIndex to secondIndex position
		/// </summary>
		/// <param name="list">Message board items to exchange</param>
		/// <param name="firstIndex">Item 1 index</param>
		/// <param name="secondIndex">Item 2 index</param>
		private static void Exchange(IList<MessageBoard> list, int firstIndex, int secondIndex)
		{
			MessageBoard outItem = list[firstIndex];
			list[firstIndex] = list[secondIndex];
			list[secondIndex] = outItem;
		}

		/// <summary>
		/// Change the priority (order) of message boards on the device
		/// in accordance with target list
		/// </summary>
		/// <param name="service">Panel setting service instance</param>
		/// <param name="source">Source message boards list (on the device)</param>
		/// <param name="target">Target message boards list (desired sequence)</param>
		private void ChangePriority(IPanelSettingService service, List<MessageBoard> source, IList<MessageBoard> target)
		{
			for (int i = 0; i < target.Count; i++)
			{
				// The source list is rearranged in step with every device move, so the positions
				// checked for later targets reflect the device's current order.
				if (!target[i].Equals(source[i]))
				{
					int localIndex = i;

					int sourceIndex = source.FindIndex(x => x.Id == target[localIndex].Id);

					// A target note whose id is not found on the device is left where it is.
					if (sourceIndex >= 0)
					{
						// A positive difference means the note sits lower than wanted and is moved
						// toward the front one step per call; e.g. found at 4 and wanted at 1
						// gives three DOWN moves, each swapping it with the note before it.
						int priority = sourceIndex - i;

						int steps = Math.Abs(priority);

						// The cast assumes the enumeration value 0 is DOWN (moving toward a lower
						// index) and 1 is UP, which matches the index arithmetic below.
						var direction = (DIGITAL_NOTE_CHANGE_PRIORITY_TYPE)(priority > 0 ? 0 : 1/*down : up*/);

						int index = sourceIndex;

						for (int j = 0; j < steps; j++)
						{
							ChangePriorityDigitalNote(service, target[i].Id, direction);

							int destinationIndex = direction == DIGITAL_NOTE_CHANGE_PRIORITY_TYPE.DOWN ? index - 1 : index + 1;

							Exchange(source, index, destinationIndex);

							index = destinationIndex;
						}
					}
				}
			}
		}

		/// <summary>
		/// Select new message boards from the changed ones (without ids)
		/// </summary>
		/// <param name="changed">All changed message boards list</param>
		/// <param name="result">New message board entries (without identifier)</param>
		private static void GetNewNotes(IEnumerable<MessageBoard> changed, out List<MessageBoard> result)
		{
			// An id of 0 marks a note that has not yet been created on the device.
			result = changed.Where(note => note.Id == 0).ToList();
		}

		/// <summary>
		/// Find changes in message boards
		/// </summary>
		/// <param name="existed">Exist message board entries list</param>
		/// <param name="changed">Changed message board entries list</param>
		/// <param name="created">Created message board entries (without identifier)</param>
		/// <param name="updated">Updated message board entries</param>
		/// <param name="deleted">Deleted message board entries</param>
		private static void ObtainChangedBoards(IEnumerable<MessageBoard> existed, List<MessageBoard> changed, out List<MessageBoard> created, out List<MessageBoard> updated, out List<MessageBoard> deleted)
		{
			updated = new List<MessageBoard>();
			deleted = new List<MessageBoard>();

			GetNewNotes(changed, out created);

			foreach (MessageBoard existMessage in existed)
			{
				int searchId = existMessage.Id;

				MessageBoard changedMessage = changed.Find(x => x.Id == searchId);

				if (changedMessage != null)
				{
					// Only these fields decide whether an existing note counts as updated;
					// priority order is not compared here.
					if (!existMessage.Title.Equals(changedMessage.Title) ||
						!existMessage.DeviceToShow.Equals(changedMessage.DeviceToShow) ||
						!existMessage.PlaceToShow.Equals(changedMessage.PlaceToShow) ||
						!existMessage.Type.Equals(changedMessage.Type) ||
						!existMessage.PriorityShow.Equals(changedMessage.PriorityShow) ||
						!existMessage.Body.Equals(changedMessage.Body))
					{
						updated.Add(changedMessage);
					}
				}
				else
				{
					// An existing note whose id is absent from the requested list is deleted.
					deleted.Add(existMessage);
				}
			}
		}

		#endregion

		#region MessageBoardSettingAdapter methods

		/// <summary>
		/// Service message boards
		/// </summary>
		/// <param name="request">Get message board list request</param>
		/// <returns>Message board list response</returns>
		public get_message_board_listResponse get_message_board_list(get_message_board_listRequest request)
		{
			try
			{
				var response = new get_message_board_listResponse();

				IPanelSettingService service = CreatePanelSettingService();

				List<MessageBoard> messageBoards = GetMessageBoards(service);

				if (messageBoards != null)
				{
					response.Information = messageBoards.ToArray();
				}

				response.result = Core.Services.Soap.DeviceInformationManagement.DeviceMaintance.RESULT_CODE_TYPE.SUCCESS;

				return response;
			}
			catch (Exception e)
			{
				logger.LogError("MessageBoardSettingAdapter.get_message_board_list(): Exception caught:", e);

				throw;
			}
		}

		/// <summary>
		/// Method for a message board configurating
		/// </summary>
		/// <param name="request">Soap message with request(our simple class)</param>
		/// <returns>Result of message board configurating</returns>
		/// <effects>
		/// Sets information(message boards) to the device
		/// </effects>
		public set_message_board_listResponse set_message_board_list(set_message_board_listRequest request)
		{
			var response = new set_message_board_listResponse();
			try
			{
				// The result is set to SUCCESS before the work starts; a failure escapes as an
				// exception, not as a result code.
				response.result = Core.Services.Soap.DeviceInformationManagement.DeviceMaintance.RESULT_CODE_TYPE.SUCCESS;

				// The request may carry either a MessageBoard array or an ArrayList; any other
				// shape, including null, is silently accepted and nothing is written.
				IList messageBoards = request.Information as MessageBoard[];

				if (messageBoards == null && request.Information is ArrayList)
				{
					messageBoards = request.Information as ArrayList;
				}

				if (messageBoards != null)
				{
					List<MessageBoard> converted = messageBoards.Cast<MessageBoard>().ToList();
					SetMessageBoards(converted);
				}
			}
			catch (Exception e)
			{
				logger.LogError("MessageBoardSettingAdapter.set_message_board_list(): Exception caught:", e);

				throw;
			}

			return response;
		}

		#endregion
	}
}
