/*
 * Maps device type names to tables of class names, builds controllers from those names by
 * reflection, and hands them out through caches kept per device id. A cache reuses up to three
 * pooled instances per controller type, builds a new one through the factory when none is pooled,
 * and records each controller it hands out in controllerInUse. Registering and unregistering type
 * attributes lock the factory and are all-or-nothing per call. Unregistering also drops every
 * cache of that type. All callers share one instance reached through Instance.
 */
using System;
using System.Collections;
using System.Reflection;

namespace OBROVIK.AccessDevice.DeviceController
{
	/// <summary>Device Controller 工場クラス.
	/// Abstract Factory 効果、device 種別による controller 作成を担当する。</summary>
	public class MOClassFactory
	{
		/// <summary>bean属性格納用テーブル</summary>
		private Hashtable motable = Hashtable.Synchronized(new Hashtable());

		/// <summary>device 毎の キャッシュ（Controller Collection）格納用テーブル</summary>
		private Hashtable moCacheTable = Hashtable.Synchronized(new Hashtable());

		/// <summary>snmp pool中のアクセサ テーブル({SnmpDeviceController object : {moid, controller hashcode})</summary>
		private Hashtable accessorInUse = Hashtable.Synchronized(new Hashtable());

		/// <summary>snmp が使用中の controller テーブル({SnmpDeviceController, {moid, cache hashcode})</summary>
		private Hashtable controllerInUse = Hashtable.Synchronized(new Hashtable());

		/// <summary>device 毎の プロファイリング情報用テーブル (type name(string): SnmpControllerValidator instance)</summary>
		private Hashtable controllerValidatorTable = Hashtable.Synchronized(new Hashtable());

		/// <summary>インスタンス</summary>
		private static readonly MOClassFactory instance = new MOClassFactory();
		
		/// <summary>デバイスコントローラ工場クラスの インスタンスを返します.</summary>
		/// <returns>デバイスコントローラ工場クラス</returns>
        public static MOClassFactory Instance
		{
			// Returns the single instance built at type initialization; the private constructor
			// means every caller shares the same tables and registrations.
			get { return instance; }			
		}
		
		/// <summary>内部のキャッシュクラスです。</summary>
		private class MOClassCache
		{
			/// <summary>この操作が属する MOClassFactory</summary>
			private MOClassFactory enclosingInstance;

			/// <summary>device 毎の キャッシュ（Controller Collection）格納用テーブル</summary>
			private Hashtable controllerTable;
			
			/// <summary>device 毎の キャッシュ（Accessor Collection）格納用テーブル</summary>
			private IList accessorList;
			
			/// <summary>moid プロパティ保持用</summary>
			private string moid;
			
			/// <summary>motype プロパティ保持用</summary>
			private string motype;
			
			/// <summary>アクセサクラス名称</summary>
			private string accessorClassName;
			
			/// <summary>コントローラークラス名称</summary>
			private string controllerClassName;
			
			/// <summary>モジュール名称</summary>
			private string moname;
			
			/// <summary>初期化パラメータ</summary>
			private object initparam;

			private void  InitBlock(MOClassFactory enclosingInstance)
			{
				this.enclosingInstance = enclosingInstance;
			}
			
			/// <summary>モジュール名称</summary>
			/// <returns>モジュール名称</returns>
			internal virtual string MOName
			{
				get { return moname; }
				
				set { moname = value; }
				
			}
			
			/// <summary>初期化用パラメータ</summary>
			/// <returns>初期化用パラメータ</returns>
			internal virtual object InitParam
			{
				get { return initparam; }
				
				set { initparam = value; }
				
			}
			
			/// <summary>デバイスの機種分類を返します.</summary>
			/// <returns>デバイスの機種分類</returns>
			internal virtual string MOType
			{
				get { return motype; }
				
			}
			
			
			/// <summary>デバイスを一意に表す識別子を返します.</summary>
			/// <returns>デバイスを一意に表す識別子</returns>
			internal virtual string MOID
			{
				get { return moid; }
				
			}
			
			/// <summary>この操作が属する MOClassFactory</summary>
			public MOClassFactory Enclosing_Instance
			{
				get { return enclosingInstance; }
				
			}
			
			
			/// <summary>キャッシング可能な Controller Instance 最大数</summary>
			private int maxCachedInstance = 3;

			/// <summary>コンストラクタです.</summary>
			/// <param name="moid">デバイスを一意に表す識別子</param>
			/// <param name="motype">デバイスの機種分類</param>
			internal MOClassCache(MOClassFactory enclosingInstance, string moid, string motype)
			{
				// Must run before the motable lookup below, because that lookup goes through
				// Enclosing_Instance.
				InitBlock(enclosingInstance);
				controllerTable = Hashtable.Synchronized(new Hashtable(1));
				accessorList = ArrayList.Synchronized(new ArrayList(new ArrayList()));
				
				this.moid = moid;
				this.motype = motype;
				// The controller and accessor names are copied once here; if motype has no entry,
				// both stay null, and later registrations for that type are not seen by this
				// cache.
				Hashtable classes = (Hashtable) Enclosing_Instance.motable[motype];
				if (classes != null)
				{
					controllerClassName = (string) classes["controller"];
					accessorClassName = (string) classes["accessor"];
				}
			}
			
			/// <summary>コントローラインスタンスを作成します.</summary>
			/// <returns>コントローラインスタンス</returns>
			internal virtual SnmpDeviceController takeController()
			{
				return takeControllerByClassname(motype, controllerClassName);
			}
			
			/// <summary>コントローラインスタンスを作成します.</summary>
			/// <param name="mot">デバイスの機種分類</param>
			/// <returns>コントローラインスタンス</returns>
			internal virtual SnmpDeviceController takeController(string mot)
			{
				// Unlike the parameterless overload, this reads the current registration for mot
				// on each call, returning null when the type or its controller entry is absent.
				Hashtable classes = (Hashtable) Enclosing_Instance.motable[mot];
				if (classes == null)
				{
					return null;
				}
				string className = (string) classes["controller"];
				if (className != null)
				{
					return takeControllerByClassname(mot, className);
				}
				return null;
			}
			
			/// <summary>コントローラインスタンスを作成します.</summary>
			/// <param name="className">クラス名</param>
			/// <returns>コントローラインスタンス</returns>
			private SnmpDeviceController takeControllerByClassname(string mot, string className)
			{
				// Pooled instances are looked up under the registered class name, while
				// addController files them under the runtime type's full name, so reuse happens
				// only when those two strings match.
				IList controllerList = (IList) controllerTable[className];
				SnmpDeviceController targetController = null;
				if ((controllerList != null) && (controllerList.Count != 0))
				{
					// The oldest pooled instance is taken first and removed from the pool, so this
					// path does not hand the same instance out twice.
					object tmp = controllerList[0];
					controllerList.RemoveAt(0);
					targetController = (SnmpDeviceController) tmp;
				}
				if (targetController == null)
				{
					// Falls back to building a new instance with this cache's MOName and
					// InitParam; that yields null if construction fails.
					targetController = Enclosing_Instance.getController(mot, moname, initparam);
				}
				if (targetController != null)
				{
					// GetHashCode is the cache's own, so the entry records which device id and
					// which cache handed the controller out; an existing entry for the same
					// controller is overwritten.
					object[] tmp = new object[] {moid, GetHashCode()};
					Enclosing_Instance.controllerInUse[targetController] = tmp;
				}
				return targetController;
			}
			
			/// <summary>コントローラインスタンスをキャッシュに登録します.</summary>
			/// <param name="controller">コントローラインスタンス</param>
			internal virtual void  addController(SnmpDeviceController controller)
			{
				if (controller == null)
					return ;
				
				string key_name = controller.GetType().FullName;
				IList key_sport_List = (IList) controllerTable[key_name];
				if (key_sport_List == null)
				{
					key_sport_List = ArrayList.Synchronized(new ArrayList(new ArrayList()));
					controllerTable[key_name] = key_sport_List;
				}
				// At most maxCachedInstance (3) instances per type are kept: with three
				// DeviceController objects pooled, a fourth passed here is dropped.
				if (key_sport_List.Count < maxCachedInstance)
				{
					key_sport_List.Add(controller);
				}
			}
			
			/// <summary>キャッシュをクリアします.</summary>
			internal virtual void  clear()
			{
				// collection をクリア
				lock (controllerTable.SyncRoot)
				{
					// Holding SyncRoot blocks writes through the synchronized wrapper while the
					// values are enumerated, which would otherwise invalidate the enumerator.
					IEnumerator iter = controllerTable.Values.GetEnumerator();
					while (iter.MoveNext())
					{
						IList l = (IList) iter.Current;
						l.Clear();
					}
					controllerTable.Clear();
				}
				accessorList.Clear();
			}
		}
			
			
		/// <summary>デフォルトのコンストラクタです.</summary>
		private MOClassFactory()
		{
			// ACCOUNTポーリングクラスの登録
			Hashtable tmpMOs = new Hashtable(1);
			// Only the name is stored; getController resolves it with Type.GetType at use time, so
			// an unresolvable name shows up later as a null controller.
			tmpMOs.Add("controller", "com.jalrovik.netadmin.accounting.polling.AccountController");
			registerMOClass("ACCOUNT", tmpMOs);

			// DeviceController クラスの登録
			tmpMOs.Clear();
			// Reusing tmpMOs after Clear is possible because registerMOClass stores a copy of the
			// attributes for a new type.
			tmpMOs.Add("controller", "OBROVIK.AccessDevice.DeviceController.DeviceController");
			tmpMOs.Add("initializer", "OBROVIK.AccessDevice.DeviceController.DeviceInitializer");
			registerMOClass("DEVICE", tmpMOs);
		}
		
		
		/// <summary>デバイスクラスを登録します.</summary>
		/// <param name="motype">デバイスの機種分類</param>
		/// <param name="attr">デバイスが持つ属性値</param>
		/// <returns>登録結果</returns>
		public bool registerMOClass(string motype, Hashtable attr)
		{
			bool ret;
			Hashtable classes;
			string key;
			lock (this)
			{
				// Null or empty input returns false before anything is looked up.
				if ((motype == null) || (attr == null) || (attr.Count == 0))
				{
					return false;
				}
				classes = (Hashtable) motable[motype];
				if (classes == null)
				{
					// A new type gets a synchronized copy, so later changes to the caller's attr
					// do not reach the stored entry.
					classes = Hashtable.Synchronized(new Hashtable(attr));
					motable[motype] = classes;
					return true;
				}
				// 登録済みのクラスを登録しようとしたならば、false を返す.
				key = null;

				// Every key is checked before any is added: if DEVICE holds controller and
				// initializer, registering {accessor} adds it and returns true, while {controller,
				// accessor} returns false and adds neither.
				IEnumerator iter = attr.Keys.GetEnumerator();
				while (iter.MoveNext())
				{
					key = (string) iter.Current;
					if (classes.ContainsKey(key) == true)
					{
						return false;
					}
				}
				
				foreach (object key_loopVariable in attr.Keys)
				{
					classes.Add(key_loopVariable, attr[key_loopVariable]);
				}
				ret = true;
			}
			return ret;
		}

		/// <summary>デバイスクラスを削除します.</summary>
		/// <param name="motype">デバイスの機種分類</param>
		/// <param name="attr">デバイスの属性値</param>
		/// <returns>削除結果</returns>
		public virtual bool unregisterMOClass(string motype, Hashtable attr)
		{
			bool ret;
			Hashtable classes;
			string attrid, tattr;
			MOClassCache cache;
			lock (this)
			{
				// An unknown type or one with no attributes left also yields false.
				if ((motype == null) || (attr == null) || (attr.Count == 0))
				{
					return false;
				}
				
				classes = (Hashtable) motable[motype];
				if ((classes == null) || (classes.Count == 0))
				{
					return false;
				}

				attrid = null;
				tattr = null;

				// First pass requires each key to exist with an equal string value; one mismatch
				// returns false with nothing removed.
				IEnumerator iter = attr.Keys.GetEnumerator();
				while (iter.MoveNext())
				{
					attrid = (string) iter.Current;
					tattr = (string) attr[attrid];
                    if ((classes.ContainsKey(attrid) == false) || (tattr.Equals(classes[attrid]) == false))
					{
						return false;
					}
				}

				// Second pass removes the verified pairs; the type stays in motable even when
				// emptied, after which further unregister calls for it return false.
				iter = attr.Keys.GetEnumerator();
				while (iter.MoveNext())
				{
					attrid = (string) iter.Current;
					tattr = (string) attr[attrid];

					if ((classes.ContainsKey(attrid) == true) && (tattr.Equals(classes[attrid]) == true))
					{
						classes.Remove(attrid);
					}
				}
				
				cache = null;

				// Iterates over a copy of the keys because matching caches are removed from
				// moCacheTable inside the loop.
				iter = new ArrayList(moCacheTable.Keys).GetEnumerator();
				while (iter.MoveNext())
				{
					attrid = (string) iter.Current;
					cache = (MOClassCache) moCacheTable[attrid];
					// Caches are matched on MOType against motype, and each matching cache is
					// removed from the table before it is cleared.
					if ((cache != null) && motype.Equals(cache.MOType))
					{
						moCacheTable.Remove(attrid);
						cache.clear();
					}
				}

				ret = true;
			}
			return ret;
		}

		/// <summary>デバイスコントローラを取得します.</summary>
		/// <param name="motype">デバイスの機種分類</param>
		/// <returns>デバイスコントローラ</returns>
        public virtual SnmpDeviceController getControllerByType(string motype)
		{
			// Takes a controller of the requested type from the cache stored under the empty id.
			return getMOCache("").takeController(motype);
		}
		
		
		/// <summary>所定のデバイスの、指定した機種分類のデバイスコントローラを返します.</summary>
		/// <param name="moid">デバイスID</param>
		/// <param name="motype">デバイスの機種分類</param>
		/// <returns>デバイスコントローラ</returns>
		public virtual SnmpDeviceController getController(string moid, string motype)
		{
			// The device's default controller is taken first as a presence check and passed to
			// freeController, whose body here is empty; a controller of motype is then taken from
			// the same cache.
			SnmpDeviceController controller = getController(moid);
			if (controller != null)
			{
				freeController(controller);
				MOClassFactory.MOClassCache cache = getMOCache(moid);
				if (cache == null)
					return null;
				return cache.takeController(motype);
			}
			return null;
		}
		
		
		/// <summary>指定したデバイスコントローラを返します.</summary>
		/// <param name="moid">デバイスID</param>
		/// <returns>デバイスコントローラ</returns>
		public virtual SnmpDeviceController getController(string moid)
		{
			// A null id or an id with no cache yields null.
			MOClassCache cache = getMOCache(moid);
			if (cache == null)
			{
				return null;
			}
			return cache.takeController();
		}
		
		/// <summary>所定のデバイスコントローラを返します.</summary>
		/// <param name="moid">デバイスを一意に表す識別子</param>
		/// <param name="validate">真偽値</param>
		/// <returns>デバイスコントローラ</returns>
		public virtual SnmpDeviceController getController(string moid, bool validate)
		{
			// Both branches give the same result: true delegates to getController(moid), false
			// repeats that lookup inline.
			if (validate)
			{
				return getController(moid);
			}
			else
			{
				MOClassCache cache = getMOCache(moid);
				if (cache == null)
				{
					return null;
				}
				return cache.takeController();
			}
		}
		
		/// <summary>所定のデバイスコントローラを返します.</summary>
		/// <param name="motype">デバイスの機種分類</param>
		/// <param name="moname">管理対象名称</param>
		/// <param name="initparam">Connection情報</param>
		/// <returns>デバイスコントローラ</returns>
		public virtual SnmpDeviceController getController(string motype, string moname, object initparam)
		{
			// Builds a fresh instance on every call and, unlike the cache path, does not record it
			// in controllerInUse.
			Hashtable classes = (Hashtable) motable[motype];
			SnmpDeviceController controller = null;
			if (classes == null)
			{
				return null;
			}
				
			string className = (string) classes["controller"];
			if (className != null)
			{
				// Any failure, whether an unresolved type, a missing constructor, a throwing
				// constructor or a type not deriving from SnmpDeviceController, is swallowed and
				// surfaces only as a null return.
				try
				{
                    // Without an assembly-qualified name, Type.GetType searches only the calling
                    // assembly and mscorlib; a null result makes the next line throw into the
                    // catch.
                    System.Type controllerType = System.Type.GetType(className);
					System.Type[] cons = new System.Type[] {typeof(string), typeof(object)};
					object[] constructorArgs = new object[] {moname, initparam};
                    // Requires a public constructor taking (string, object), called with moname
                    // and initparam in that order.
                    controller = (SnmpDeviceController)controllerType.GetTypeInfo().GetConstructor(cons).Invoke(constructorArgs);
					controllerType = null;
					cons = null;
					constructorArgs = null;
				}
				catch (System.Exception)
				{
				}
				className = null;
			}
			classes = null;
			return controller;
		}
		

        
        
		/// <summary>コントローラーを空いていることを通知します</summary>
		/// <param name="controller">コントローラのインスタンス</param>
		public virtual void  freeController(IDeviceController controller)
		{
		}
		
		/// <summary>指定したデバイスのキャッシュをクリアします.</summary>
		/// <param name="moid">デバイスを一意に表す識別子</param>
		public virtual void  clearMOCache(string moid)
		{
			// A null moid makes the Hashtable throw ArgumentNullException; an unknown id leaves
			// obj null, and the method returns after a Remove that changes nothing.
			object obj = moCacheTable[moid];
			// 他のスレッドからアクセスされている可能性があるため、削除されるまでキャッシュクリアを延期する
			moCacheTable.Remove(moid);
            MOClassCache cache = (MOClassCache)obj;
			if (cache == null)
			{
				return ;
			}

			// Clearing only after removal means getMOCache can no longer return this cache while
			// it is being emptied.
			cache.clear();
		}
		


		/// <summary> 引数で指定された moid のデバイスコントローラーインスタンスを管理するクラスを返す</summary>
		/// <param name="moid">デバイスを一意に表す識別子</param>
		/// <returns> MOClassCache </returns>
		private MOClassCache getMOCache(string moid)
		{
			// Keeps a null id away from the Hashtable indexer, which throws on a null key.
			if (moid == null)
			{
				return null;
			}
			else
			{
				return (MOClassCache) moCacheTable[moid];
			}
		}
	}
}
