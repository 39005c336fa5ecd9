using JalrovikDeviceController = OBROVIK.AccessDevice.DeviceController;
using System;
using OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement;
using OBROVIK.AccessDevice.DocumentBoxController.ValueObjects;
using DevCore = OBROVIK.AccessDevice.DeviceController.Core;
using DevSsoAuth = OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization;
using Accdev = OBROVIK.AccessDevice;
using DocumentBoxInformation = OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DocumentBoxInformation;
using ON_OFF_TYPE = OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization.ON_OFF_TYPE;
namespace OBROVIK.AccessDevice.DocumentBoxController
{
	public interface IDocumentBoxController
	{
		/// <summary>
		/// シングルサインオン認証機能が搭載されているか、どうかの判定します。
		/// </summary>
		/// <returns>装置の認証方式</returns>
		DevSsoAuth.AUTHENTICATION_TYPE GetDeviceAuthenticationType();

		/// <summary>
		/// 登録されているログインタイプを判定します。
		/// </summary>
		DevSsoAuth.AUTHENTICATION_TYPE GetUserAuthenticationType();

		/// <summary>
		/// 認証状態であるかどうかの判定をします。
		/// </summary>
		bool IsAuthenticationMode();

		/// <summary>
		/// ANONYMOUSユーザー情報を返します。
		/// </summary>
		UserValue GetAnonymousUser();

		/// <summary>
		/// ログインユーザーのレベルを判定します。
		/// </summary>
		UserLevelType GetUserLevel();

		bool IsFaxOption();

		/// <summary>
		/// BoxSetting.get() ウィンドウマネージャで入力されたOverWrite情報を返却します
		/// </summary>
		/// <returns>bool 書込み有無フラグ情報</returns>
		bool get_overwrite_setting_enable();

		bool get_usage_restriction_change_enable();

		/// <summary>
		/// 文書名の最大入力文字数を返します。
		/// </summary>
		/// <returns>int document_name_length</returns>
		int get_max_document_name_length();

		/// <summary>
		/// BoxSetting.get() ウィンドウマネージャから装置モデル名を取得し返却します
		/// </summary>
		/// <returns>装置モデル名</returns>
		string get_device_generationtype();

		bool login(string userName, string userPassword, bool isLocalAuthMode);
		
		bool logout();

		bool setServerSsl(string deviceName, string ipAddress);

		bool setServer(string deviceName, string ipAddress);

		bool setTempPath(string tempPath);

		UserListValue getUserList();

		BoxListValue getBoxList();

		BoxValue getBoxAttribute(BoxKind boxKind, string boxNumber, string boxPassword);

		PollingBoxValue getBoxAttribute(BoxKind boxKind, string boxNumber);

		BoxValue createBox(
			BoxKind boxKind,
			string boxName,
			string boxNameKana,
			string boxNumber,
			string boxOwnerId,
			BoxSecurity securityOption,
			string boxPassword,
			int autoDelete,
			int diskQuota,
			ON_OFF_TYPE overwrite,
			DocumentBoxInformation.OWNER_TYPE boxOwnerType,
			string subAddress,
			ON_OFF_TYPE boxDeleteAfterPrint,
			bool boxDeleteAfterPrintSpecified,
			String domain
			);

		int getBoxMinNo(BoxKind boxKind) ;
		int getUserBoxMaxQuotaSize(string boxNumber);

		BOX_REMOVED_LIST forceRemoveAllBox(BoxListValue removeBoxList, CallBack callback);		

		BOX_REMOVED_LIST removeBox(BoxListValue boxList);

		BoxValue modifyBox(
			BoxKind boxKind,
			string oldBoxNumber,
			string oldBoxPassword,
			string boxName,
			string boxNameKana,
			string boxNumber,
			string boxOwnerId,
			BoxSecurity securityOption,
			string boxPassword,
			ChangePasswordFlg changePassword,
			int autoDelete,
			int diskQuota,
			ON_OFF_TYPE overwrite,
			DocumentBoxInformation.OWNER_TYPE ownerType,
			String subAddress,
			ON_OFF_TYPE boxDeleteAfterPrint,
			bool boxDeleteAfterPrintSpecified,
			String domain
			);

		BoxValue modifyFaxSendBox(BoxKind boxKind, PollingBoxValue pollingBox);

		DocumentListValue getDocList(BoxKind boxKind, string boxNumber, string boxPassword);

		DocumentValue getDocAttribute(BoxKind boxKind, string boxNumber, string boxPassword, string documentName);

		DocumentValue modifyDocAttribute(
			BoxKind boxKind, 
			string boxNumber, 
			string boxPassword, 
			string oldDocumentName, 
			string documentName);

		DownloadFileListValue download(
			BoxKind boxKind, 
			string boxNumber, 
			string boxPassword, 
			DocumentFormat imageType, 
			string DownloadPath, 
			string documentName, 
			int pageNo, 
			bool multiPage, 
			Color_Type documentColor
		);


		DOWNLOAD_STATUS getDownloadStatus(int jobId);

		void finishDownload(int jobId, JobResult jobResult);

		void copyDoc(
			BoxKind srcBoxKind,
			string srcBoxNumber,
			string srcBoxPassword,
			string dstBoxNumber,
			string dstBoxPassword,
			bool overWriteFlg,
			string srcDocumentName,
			string dstDocumentName
		);

		void moveDoc(
			BoxKind srcBoxKind,
			string srcBoxNumber,
			string srcBoxPassword,
			string dstBoxNumber,
			string dstBoxPassword,
			bool overWriteFlg,
			string srcDocumentName,
			string dstDocumentName
		);

		DOC_REMOVE removeDoc(
			BoxKind boxKind,
			string boxNumber,
			string boxPassword,
			DocumentListValue docNameList
		);

		DOC_REMOVE removeDocAll(BoxKind boxKind, string boxNumber, string boxPassword);

		ThumbnailListValue getThumbnail(
			BoxKind boxKind,
			string boxNumber,
			string boxPassword,
			DocumentValue documentName,
			DocumentListValue documentList
		);

		bool cancelDownload();

		DownloadFileValue preview(
			BoxKind boxKind,
			string boxNumber,
			string boxPassword,
			string documentName,
			int pageNo
		);

		RESULT_CODE_TYPE get_result_code(int errorCode);

		bool isDataChanged { get; set; }
	}

	#region DocumentBoxDevicecommon.GlobalType
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/box_information")]
	public enum RESULT_CODE_TYPE {
					/// <remarks/> 正常
		SUCCESS,
		
					/// <remarks/> 個別エラー
		INDIVIDUAL_ERROR,
		
					/// <remarks/> アクセスエラー
		ACCESS_ERROR,
		
					/// <remarks/> システム内部エラー
		INTERNAL_ERROR,
		
					/// <remarks/> 入力無効エラー
		INVALID_VALUE_ERROR,
		
					/// <remarks/> パスワード無効エラー
		INVALID_PASSWORD_ERROR,
		
					/// <remarks/> BOXがないまたは削除済み
		BOX_NOT_FOUND_ERROR,
		
					/// <remarks/> 文書が見つからない
		DOCUMENT_NOT_FOUND_ERROR,
		
					/// <remarks/> 取出し残り文書のエラー
		REMAINING_DOCUMENT_ERROR,
		
					/// <remarks/> 文書IDの重複
		OVERLAPED_ID_ERROR,
		
					/// <remarks/> 文書の上書き確認
		OVER_WRITE_ERROR,
		
					/// <remarks/> BOXの最大値
		MAXIMUM_BOX_ERROR,
		
					/// <remarks/> 準備中です
		PREPARING_NOW,
		
					/// <remarks/> 対象文書をすべて取得
		ALL_GET_COMPLETE,
		
					/// <remarks/> ユーザ認証エラー 
		OUT_OF_LOGIN_SESSION_ERROR,
		
					/// <remarks/> パスワードまたはユーザIDが無効
		INVALID_PASSWORD_OR_USERID_ERROR,
		
					/// <remarks/> ユーザID無効エラー 
		INVALID_USERID_ERROR,
		
					/// <remarks/> 認証方式無効エラー
		INVALID_AUTHENTICATION_TYPE_ERROR,
		
					/// <remarks/> トークン無効エラー
		INVALID_TOKEN_ERROR,

					/// <remarks/> サブアドレス重複エラー
		OVERLAPPED_SUB_ADDRESS_ERROR,
		
					/// <remarks/> 機能無効
		NOT_INSTALLED_ERROR,
		
					/// <remarks/> 未サポート
		NOT_SUPPORTED_ERROR,
		
					/// <remarks/> ディープスリープ中エラー
		DEEP_SLEEP_NOW_ERROR,
		
					/// <remarks/> 接続エラー
		CONNECTION_ERROR = 10000,
	}
	#endregion

	/// <summary>
	/// お気に入り登録時のパスワード要求有無情報
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://cydalio.co.jp/ns/falcon3/")]
	public enum PasswordRequired {
		
		@true,
		
		@false,
	}

	/// <summary>
	/// ジョブの処理結果
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://cydalio.co.jp/ns/falcon3/")]
	public enum JobResult
	{
		finish,
		cancel,
	}

	/// <summary>
	/// ジョブの実行状態
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://cydalio.co.jp/ns/falcon3/")]
	public enum JobStatus
	{
		
		running,
		
		finish,
		
		cancel,
		
		error,
	}

	/// <summary>
	/// ページに対しての解像度
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://cydalio.co.jp/ns/falcon3/")]
	public enum Resolution {
		
		[System.Xml.Serialization.XmlEnumAttribute("200x100")]
		Item200x100,
		
		[System.Xml.Serialization.XmlEnumAttribute("200x200")]
		Item200x200,
		
		[System.Xml.Serialization.XmlEnumAttribute("200x400")]
		Item200x400,
		
		[System.Xml.Serialization.XmlEnumAttribute("300x300")]
		Item300x300,
		
		[System.Xml.Serialization.XmlEnumAttribute("400x400")]
		Item400x400,
		
		[System.Xml.Serialization.XmlEnumAttribute("600x600")]
		Item600x600,
		
		[System.Xml.Serialization.XmlEnumAttribute("1200x1200")]
		Item1200x1200,
		
		mixed,
	}

	public enum UserLevelType
	{
		/// <summary>
		/// 認証不要ユーザ
		/// </summary>
		Anonymous,

		/// <summary>
		/// 管理者ユーザ
		/// </summary>
		Administrator,
		
		/// <summary>
		/// 管理者ではないユーザ or
		/// クレデンシャルチェック
		/// </summary>
		User
	}
}
