namespace OBROVIK.AccessDevice.DeviceController
{
	/// <summary>
	///  エラー情報クラス
	/// </summary>
	public class ErrorObject
	{
		/*
         * エラー情報のビットマスク定義
         */

		/// <summary>
		///  エラーコードマスク
		/// </summary>
		private const int MASK_VALUE = 0x0FFF;

		/// <summary>
		///  重要度マスク
		/// </summary>
		private const int MASK_SEVERITY = unchecked((int)0x0F000000);

		/// <summary>
		///  Location（情報タイプ）マスク
		/// </summary>
		private const int MASK_LOCATION = 0x00FF0000;

		/// <summary>
		///  タイプマスク
		/// </summary>
		private const int MASK_TYPE = 0x0000F000;

		/// <summary>
		///  重要度シフト値
		/// </summary>
		private const int SHIFT_SEVERITY = 24;

		/// <summary>
		///  Location（情報タイプ）シフト値
		/// </summary>
		private const int SHIFT_LOCATION = 16;

		/// <summary>
		///  タイプシフト値
		/// </summary>
		private const int SHIFT_TYPE = 12;

		/// <summary>
		///  エラーコードの重要度定義。
		/// 
		///  重要度：致命的なエラーです。
		/// </summary>
		public const int SEVERITY_FATAL = 1;

		/// <summary>
		///  エラーコードの重要度定義。
		/// 
		///  重要度：デバイスに設定ができませんでした。
		///  チェック機器エラーでは回復できないエラーです。
		/// </summary>
		public const int SEVERITY_LIGHT = 2;

		/*
         * エラーコードの具体的な理由に関する定義。
         * 装置が返すエラーと同じ
         */

		/// <summary>
		///  タイムアウトによりエラー
		/// </summary>
		public const int TYPE_TIMEOUT = 1;

		/// <summary>
		///  epcサポート外
		/// </summary>
		public const int TYPE_NOT_SUPPORTED = 2;

		/// <summary>
		///  不正なパラメータ
		/// </summary>
		public const int TYPE_INVALID_PARAM = 4;

		/// <summary>
		///  認証に失敗したエラー
		/// </summary>
		public const int TYPE_AUTHENTICATION = 8;

		/// <summary>
		///  装置へ接続できないエラー
		/// </summary>
		public const int TYPE_CONNECTION_ERROR = 16;

		// エラーコードを保持するメンバ変数
		private int code;

		// 重要度を保持するメンバ変数
		private sbyte severity;

		// Location(情報タイプ) を保持するメンバ変数
		private sbyte location;

		// タイプを保持するメンバ変数
		private sbyte type;

		// エラーコードへ割り当てる数値
		private short value_Renamed;

		public ErrorObject(int severity, int location, int value)
		{
			Severity = severity;
			Location = location;
			Value = value;
			// Type is never set here, so its bits stay zero. The Value setter already recalculated
			// the code, and this call repeats it.
			calcCode();
		}

		/// <summary>
		///  エラーの有無を判定します。
		/// </summary>
		/// <returns>
		///  エラー発生時は true、エラーが無い場合は false。</returns>
		public bool Error
		{
			get
			{
				// Reads the field directly, so a zero code reports no error even when fields are
				// set.
				return code != 0;
			}
		}

		public int Code
		{
			/// <summary>
			///  エラーコードを取得します。
			/// </summary>
			/// <returns> エラーコード</returns>
			get
			{
				// A zero code is rebuilt from the fields, so fields set after a zero code still
				// show up here.
				if (code == 0)
				{
					calcCode();
				}
				return code;
			}
			/// <summary>
			///  エラーコードを設定します。
			/// 
			///  指定した値から、code, severity, location, value の各フィールドを更新します。
			/// </summary>
			/// <param name="code"> 設定するエラーコード</param>
			set
			{
				this.code = value;

				// 下位ビットが有効な場合のみ
				if ((value & MASK_LOCATION) > 0)
				{
					// The fields are decoded only when the location byte is nonzero. Otherwise
					// only the raw code is stored and the fields keep their earlier values.
					severity = (sbyte)((value & MASK_SEVERITY) >> SHIFT_SEVERITY);
					location = (sbyte)((value & MASK_LOCATION) >> SHIFT_LOCATION);
					type = (sbyte)((value & MASK_TYPE) >> SHIFT_TYPE);
					value_Renamed = (short)(value & MASK_VALUE);
				}
			}
		}

		public int Location
		{
			get
			{
				return location;
			}
			set
			{
				// Like Severity, this does not recompute the code; only the Value setter and
				// calcCode do.
				location = (sbyte)value;
			}
		}

		public int Severity
		{
			get
			{
				return severity;
			}
			set
			{
				this.severity = (sbyte)value;
			}
		}

		public int Value
		{
			/// <summary>
			///  エラーコードへ割り当てる数値を取得します。
			/// </summary>
			/// <returns> エラーコードへ割り当てる数値</returns>
			get
			{
				return value_Renamed;
			}
			/// <summary>
			///  エラーコードへ割り当てる数値を設定します。
			/// </summary>
			/// <param name="value"> 設定する値</param>
			set
			{
				this.value_Renamed = (short)value;
				calcCode();
			}
		}


		/// <summary>
		///  コンストラクタ
		/// </summary>
		public ErrorObject()
		{
		}

		/// <summary>
		///  コンストラクタ
		/// </summary>
		/// <param name="code"> 設定するエラーコード</param>
		public ErrorObject(int code)
		{
			Code = code;
		}


		/// <summary>
		///  エラーコードを算出します。
		/// 
		///  各フィールドの値から、エラーコードを算出します。
		/// </summary>
		private void calcCode()
		{
			// Packs severity into bits 24-27, location into 16-23, type into 12-15 and value into
			// 0-11. For example, severity 1, location 3, type 1 and value 5 give 0x01031005.
			code = value_Renamed + (severity << SHIFT_SEVERITY) + (location << SHIFT_LOCATION) + (type << SHIFT_TYPE);
		}

		/// <summary>
		///  エラーの理由を取得します。
		/// </summary>
		/// <returns> エラーコードに関する理由</returns>
		public virtual sbyte getType()
		{
			return this.type;
		}

		/// <summary>
		///  エラーの理由を設定します。
		/// </summary>
		/// <param name="type"> 設定するエラーの理由</param>
		public virtual void setType(int type)
		{
			// Recomputes the code so that it carries the new type bits.
			this.type = (sbyte)type;
			calcCode();
		}
	}
}
