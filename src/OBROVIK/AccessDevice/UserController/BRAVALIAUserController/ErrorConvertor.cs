/*
 * Converts the result of a user update call on the device's SOAP user list service into an
 * OperationStatusInfo value. The response overload chooses which RESULT_CODE_TYPE to convert, and
 * the code overload does the lookup.
 */
using System.Linq;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;


namespace OBROVIK.AccessDevice.UserController.BRAVALIAUserController
{
    using OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.UserList;

    /// <summary>
    /// Класс обработчика ошибок 
    /// </summary>
	internal class ErrorConvertor
	{
        /// <summary>
		///Возвращает причину ошибки
		/// </summary>
		/// <param name="response">Ответ контроллера</param>
		/// <returns>Ошибка, которая произошла при выполнении</returns>
		internal static OperationStatusInfo GetFaildReason(update_user_informationResponse response)
        {
            if (response == null) return OperationStatusInfo.UnknownError;

            // Detailed entries are used only when the overall result is OTHER_ERROR. The first
            // entry that maps to a known status wins: entries UNKNOWN_ERROR then NOT_EXIST give
            // CannotFindUser, and entries that are all unknown give UnknownError.
            if (response.error_information != null && response.error_information.Any() && response.result == RESULT_CODE_TYPE.OTHER_ERROR)
            {
                foreach (var errorInfo in response.error_information)
                {
                    var result = GetFaildReason(errorInfo.result);

                    if (result != OperationStatusInfo.UnknownError)
                    {
                        return result;
                    }
                }

                return OperationStatusInfo.UnknownError;
            }

            // With no detail entries, or any other overall result, the top-level code alone
            // decides.
            return GetFaildReason(response.result);
        }

        internal static OperationStatusInfo GetFaildReason(RESULT_CODE_TYPE error)
		{
            switch(error)
            {
                case RESULT_CODE_TYPE.INVALID_PARAMETER:                  return OperationStatusInfo.InvalidParameter;
                case RESULT_CODE_TYPE.AREADY_EXIST:                       return OperationStatusInfo.UserAlreadyExists;
                case RESULT_CODE_TYPE.NOT_EXIST:                          return OperationStatusInfo.CannotFindUser;
                case RESULT_CODE_TYPE.UNKNOWN_ERROR:case RESULT_CODE_TYPE.OTHER_ERROR:  return OperationStatusInfo.UnknownError;
                case RESULT_CODE_TYPE.INTER_ERROR:                        return OperationStatusInfo.InternalError;
                // Any code not listed above also maps to UnknownError.
                default: return OperationStatusInfo.UnknownError;
            }
        }
	}
}
