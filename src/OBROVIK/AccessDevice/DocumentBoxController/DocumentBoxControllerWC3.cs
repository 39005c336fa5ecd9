/*
 * Gathers the newer generation's box, stored data and user list SOAP services behind one class. It
 * owns one client for each service, keeps their user tokens and URLs in step, and otherwise passes
 * requests through unchanged. SetServer takes the box information URL and derives the other two
 * from its root. The UserToken setter copies the token to all three clients, so both should be set
 * through this class before any operation is called. ResultCodeOf turns device error numbers into
 * RESULT_CODE_TYPE values for this class and for DocumentBoxControllerWC2.
 */
using System;
using OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DocumentBoxInformation;
using UserListSoap = OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.UserList;
using StoredDataSoap = OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.JobOperation.StoredDataOperation;
using USERTOKEN_ENTRY = OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization.USERTOKEN_ENTRY;
namespace OBROVIK.AccessDevice.DocumentBoxController
{
    /// <summary>
    /// Document box client of the WC3 device generation: sends the box, stored data and user list
    /// commands to the device's web services.
    /// </summary>
    public class DocumentBoxControllerWC3
    {
        /// <summary>
        /// Trailing paths of the three services under one root. SetServer cuts the first off the
        /// given URL and appends the other two.
        /// </summary>
        private const string boxInformationPath = "setting/box_information";
        private const string storedDataOperationPath = "job/stored_data_operation";
        private const string userListPath = "setting/user_list";

        /// <summary>
        /// One client per service, created with the controller and reused for every call, so the
        /// token and URLs set below stay on them.
        /// </summary>
        private readonly BoxInformationService boxInformationService = new BoxInformationService();
        private readonly StoredDataSoap.StoredDataOperationService storedDataOperationService = new StoredDataSoap.StoredDataOperationService();
        private readonly UserListSoap.UserListService userListService = new UserListSoap.UserListService();

        /// <summary>
        /// Backing field, returned as it is by the getter.
        /// </summary>
        private USERTOKEN_ENTRY userToken;
        private string tempPath;

        /// <summary>
        /// User token sent with every command
        /// </summary>
        public USERTOKEN_ENTRY UserToken
        {
            get
            {
                return userToken;
            }
            // Each client holds its own token, so all three are updated together. Setting a
            // client's token directly would leave the other two on the old token.
            set
            {
                userToken = value;
                boxInformationService.UserToken = value;
                storedDataOperationService.UserToken = value;
                userListService.UserToken = value;
            }
        }

        /// <summary>
        /// Set the box information service URL; the other services are on the same device
        /// </summary>
        /// <param name="url">box information service URL</param>
        public void SetServer(string url)
        {
            boxInformationService.Url = url;
            string serviceRoot = url.Substring(0, url.LastIndexOf(boxInformationPath));
            storedDataOperationService.Url = serviceRoot + storedDataOperationPath;
            userListService.Url = serviceRoot + userListPath;
        }

        /// <summary>
        /// Set Temp Path
        /// </summary>
        /// <param name="tempPath">Temp Path</param>
        public void setTempPath(string tempPath)
        {
            this.tempPath = tempPath;
        }

        /// <summary>
        /// Most operations below hand their request object unchanged to the matching client call
        /// and return its answer.
        /// </summary>
        public get_available_box_typeResponse get_available_box_type(get_available_box_typeRequest request)
        {
            return boxInformationService.get_available_box_type(request);
        }

        public UserListSoap.create_user_information_enumerationResponse create_user_information_enumeration(UserListSoap.create_user_information_enumerationRequest request)
        {
            // User list calls go to the user list client, which SetServer points at
            // setting/user_list.
            return userListService.create_user_information_enumeration(request);
        }

        public UserListSoap.get_user_information_listResponse get_user_information_list(UserListSoap.get_user_information_listRequest request)
        {
            return userListService.get_user_information_list(request);
        }

        public UserListSoap.destroy_user_information_enumerationResponse destroy_user_information_enumeration(UserListSoap.destroy_user_information_enumerationRequest request)
        {
            return userListService.destroy_user_information_enumeration(request);
        }

        public create_box_enumerationResponse create_box_enumeration(create_box_enumerationRequest request)
        {
            return boxInformationService.create_box_enumeration(request);
        }

        public get_box_informationResponse get_box_information(get_box_informationRequest request)
        {
            return boxInformationService.get_box_information(request);
        }

        public destroy_box_enumerationResponse destroy_box_enumeration(destroy_box_enumerationRequest request)
        {
            return boxInformationService.destroy_box_enumeration(request);
        }

        public get_detail_box_informationResponse get_detail_box_information(get_detail_box_informationRequest request)
        {
            // Passes only the request's identification_information, not the whole request.
            return boxInformationService.get_detail_box_information(request.identification_information);
        }

        public get_pollingbox_informationResponse get_pollingbox_information(get_pollingbox_informationRequest request)
        {
            return boxInformationService.get_pollingbox_information(request);
        }

        public add_boxResponse add_box(add_boxRequest request)
        {
            return boxInformationService.add_box(request);
        }

        public get_user_box_maximum_quota_sizeResponse get_user_box_maximum_quota_size(get_user_box_maximum_quota_sizeRequest request)
        {
            return boxInformationService.get_user_box_maximum_quota_size(request);
        }

        public delete_boxResponse delete_box(delete_boxRequest request)
        {
            // Like get_detail_box_information, passes only request.identification_information.
            return boxInformationService.delete_box(request.identification_information);
        }

        public update_box_informationResponse update_box_information(update_box_informationRequest request)
        {
            // Passes only request.information.
            return boxInformationService.update_box_information(request.information);
        }

        public update_pollingbox_informationResponse update_pollingbox_information(update_pollingbox_informationRequest request)
        {
            return boxInformationService.update_pollingbox_information(request);
        }

        public create_document_enumerationResponse create_document_enumeration(create_document_enumerationRequest request)
        {
            return boxInformationService.create_document_enumeration(request);
        }

        public get_document_informationResponse get_document_information(get_document_informationRequest request)
        {
            return boxInformationService.get_document_information(request);
        }

        public destroy_document_enumerationResponse destroy_document_enumeration(destroy_document_enumerationRequest request)
        {
            return boxInformationService.destroy_document_enumeration(request);
        }

        public create_pollingbox_document_enumerationResponse create_pollingbox_document_enumeration(create_pollingbox_document_enumerationRequest request)
        {
            return boxInformationService.create_pollingbox_document_enumeration(request);
        }

        public get_pollingbox_document_informationResponse get_pollingbox_document_information(get_pollingbox_document_informationRequest request)
        {
            return boxInformationService.get_pollingbox_document_information(request);
        }

        public destroy_pollingbox_document_enumerationResponse destroy_pollingbox_document_enumeration(destroy_pollingbox_document_enumerationRequest request)
        {
            return boxInformationService.destroy_pollingbox_document_enumeration(request);
        }

        public StoredDataSoap.prepare_downloading_dataResponse prepare_downloading_data(StoredDataSoap.prepare_downloading_dataRequest request)
        {
            // Download preparation and start go to the stored data client on
            // job/stored_data_operation.
            return storedDataOperationService.prepare_downloading_data(request);
        }

        public StoredDataSoap.start_downloading_dataResponse start_downloading_data(StoredDataSoap.start_downloading_dataRequest request)
        {
            return storedDataOperationService.start_downloading_data(request);
        }

        public update_document_informationResponse update_document_information(update_document_informationRequest request)
        {
            return boxInformationService.update_document_information(request);
        }

        public update_pollingbox_document_informationResponse update_pollingbox_document_information(update_pollingbox_document_informationRequest request)
        {
            // Passes only request.document_update_information.
            return boxInformationService.update_pollingbox_document_information(request.document_update_information);
        }

        public delete_documentResponse delete_document(delete_documentRequest request)
        {
            return boxInformationService.delete_document(request);
        }

        public delete_pollingbox_documentResponse delete_pollingbox_document(delete_pollingbox_documentRequest request)
        {
            // Passes only request.name.
            return boxInformationService.delete_pollingbox_document(request.name);
        }

        public duplicate_documentResponse duplicate_document(duplicate_documentRequest request)
        {
            return boxInformationService.duplicate_document(request);
        }

        public move_documentResponse move_document(move_documentRequest request)
        {
            return boxInformationService.move_document(request);
        }

        public get_document_thumbnailResponse get_document_thumbnail(get_document_thumbnailRequest request)
        {
            return boxInformationService.get_document_thumbnail(request);
        }

        public get_pollingbox_document_thumbnailResponse get_pollingbox_document_thumbnail()
        {
            // Takes no arguments and always sends a new, empty request.
            return boxInformationService.get_pollingbox_document_thumbnail(new get_pollingbox_document_thumbnailRequest());
        }

        public get_document_previewResponse get_document_preview(get_document_previewRequest request)
        {
            return boxInformationService.get_document_preview(request);
        }

        public get_pollingbox_document_previewResponse get_pollingbox_document_preview(get_pollingbox_document_previewRequest request)
        {
            return boxInformationService.get_pollingbox_document_preview(request);
        }

        /// <summary>
        /// get error code
        /// </summary>
        /// <param name="errorCode">Result code that DocumentBoxController gives a box it could not remove</param>
        /// <returns>Error code</returns>
        public RESULT_CODE_TYPE get_result_code(int errorCode)
        {
            // Same table as ResultCodeOf, which WC2's get_result_code also calls.
            return ResultCodeOf(errorCode);
        }

        internal static RESULT_CODE_TYPE ResultCodeOf(int errorCode)
        {
            // Only 0, 2, 3, 6, 22, 35 and 36 have their own codes. Every other number, negatives
            // included, gives INDIVIDUAL_ERROR, so 35 gives INVALID_PASSWORD_ERROR and 4 gives
            // INDIVIDUAL_ERROR.
            switch (errorCode)
            {
                case 0:
                    return RESULT_CODE_TYPE.SUCCESS;
                case 2:
                    return RESULT_CODE_TYPE.OVERLAPED_ID_ERROR;
                case 3:
                    return RESULT_CODE_TYPE.INVALID_VALUE_ERROR;
                case 6:
                    return RESULT_CODE_TYPE.NOT_SUPPORTED_ERROR;
                case 22:
                    return RESULT_CODE_TYPE.ACCESS_ERROR;
                case 35:
                    return RESULT_CODE_TYPE.INVALID_PASSWORD_ERROR;
                case 36:
                    return RESULT_CODE_TYPE.REMAINING_DOCUMENT_ERROR;
                default:
                    return RESULT_CODE_TYPE.INDIVIDUAL_ERROR;
            }
        }
    }
}
