/*
 * Reports toner and waste-toner levels for each marker supply of a device as property 5550, and
 * GetProperty branches on logicType. Logic types 1 and 2 issue three Snmp GETs in a fixed order
 * (max capacity, level, type) into _cxDataArray; TonerCurrentLevel then walks the rows, and
 * returnTonerCurrentLevel turns each row into a percentage or a status code. Logic type 4 reads
 * two other keys and rewrites their level and index lists. Logic type 3 and all other logic types
 * return fixed TONER_UNKNOWN entries without contacting the device. Negative results are status
 * codes, not percentages.
 */
using System;
using System.Collections;
using Microsoft.Extensions.Logging;
using OBROVIK.AccessDevice.DeviceController.Core.Adaptors;
using OBROVIK.Utility.Common.Log;

namespace OBROVIK.AccessDevice.DeviceController.Operators
{
	public class TonerCurrentLevelOp : OperatorImpl
	{
		private static readonly ILogger<TonerCurrentLevelOp> logger = Logger.Create<TonerCurrentLevelOp>();

		private const string PARAM_INDEX = "index";

		/// <summary>
		/// Constant value used for toner near empty.
		/// </summary>
		private const int TONER_NEAR_EMPTY = -3;
		/// <summary>
		/// Device-specific level value that is reported as toner near empty.
		/// </summary>
		private const int TONER_NEAR_EMPTY2 = -100;

		/// <summary>
		/// Constant value used for toner not empty.
		/// </summary>
		private const int TONER_NOT_EMPTY = -2;

		/// <summary>
		/// Constant value used for to indicate unknown. Will be used when out of range or cannot determine the toner/waste level.
		/// </summary>
		private const int TONER_UNKNOWN = -1;

		/// <summary>
		/// Value of number when the toner is empty
		/// </summary>
		private const int TONER_EMPTY = 0;
		/// <summary>
		/// Status returned for a waste supply whose raw level is -3; it has the same value as
		/// TONER_NEAR_EMPTY.
		/// </summary>
		private const int WASTE_AT_LEAST_ONE = -3;

		private const int WASTE_FULL = 0;

		/// <summary>
		/// prtMarkerSuppliesType values compared in returnTonerCurrentLevel; any other type gives
		/// TONER_UNKNOWN.
		/// </summary>
		private const int TYPE_TONER = 3;

		private const int TYPE_WASTE_TONER = 4;

		/// <summary>
		/// Slot numbers into _keyArray and _cxDataArray, not level values; slots 0 to 2 are used by
		/// logic types 1 and 2.
		/// </summary>
		private const int INDEX_MAXCAPACITY = 0;

		private const int INDEX_LEVEL = 1;

		private const int INDEX_TYPE = 2;

		/// <summary>
		/// Also slot numbers into _keyArray, for the two keys logic type 4 reads; despite their
		/// names they hold no level or index value.
		/// </summary>
		private const int TONER_LEVEL = 3;

		private const int TONER_INDEX = 4;

		private string[] _keyArray;

		/// <summary>
		/// Rebuilt on each GetProperty for logic types 1, 2 and 4, then filled slot by slot by
		/// sendMessage.
		/// </summary>
		private ContextData[] _cxDataArray;

		private bool _containsIndex;

		/// <summary>
		/// Appended to every request when idparam has an "index" key; logic type 4 forces
		/// _containsIndex to false.
		/// </summary>
		private int _hrDeviceIndex = 1;

		private ArrayList TonerCurrentLevel
		{
			get
			{
				int? maxCapacity;
				int? currentLevel;
				int? type;
				// The row count comes from the max-capacity response alone; the level and type
				// responses are read at the same row i.
				int rowCount = _cxDataArray[INDEX_MAXCAPACITY].Count;
				ArrayList arrayList = ArrayList.Synchronized(new ArrayList(rowCount));
				for (int i = 0; i < rowCount; i++)
				{
					maxCapacity = _cxDataArray[INDEX_MAXCAPACITY].getIntegerAt(i);
					currentLevel = _cxDataArray[INDEX_LEVEL].getIntegerAt(i);
					type = _cxDataArray[INDEX_TYPE].getIntegerAt(i);
					int? level = returnTonerCurrentLevel(ref maxCapacity, ref currentLevel, ref type);
					// Each row becomes {computed level, raw max capacity, raw level}, for example
					// {25, 120, 30}.
					int?[] value = new int?[3]
					{
						level,
						maxCapacity,
						currentLevel
					};
					arrayList.Add(value);
				}
				return arrayList;
			}
		}

		public TonerCurrentLevelOp()
		{
			base.propID = 5550;
			_keyArray = new string[5]
			{
				"prtMarkerSuppliesMaxCapacity",
				"prtMarkerSuppliesLevel",
				"prtMarkerSuppliesType",
				"ricohEngTonerLevel",
				"ricohEngTonerType"
			};
		}

		public override string[] GetAdaptorType()
		{
			return new string[1]
			{
				"Snmp"
			};
		}

		public override RequestResult GetProperty(object idparam)
		{
			if (!IsValid())
			{
				return null;
			}
			RequestResult requestResult = null;
			ArrayList indexes = ArrayList.Synchronized(new ArrayList(1));
			ArrayList levels = ArrayList.Synchronized(new ArrayList(1));
			switch (logicType)
			{
			case 1:
			case 2:
				logger.LogTrace("TonerCurrentLevelOp.GetProperty(): For logic type '{0}'", logicType);
				// The index flag is set before any send, because sendMessage reads it.
				_containsIndex = idparam != null && ((Hashtable)idparam).ContainsKey(PARAM_INDEX);
				_cxDataArray = new ContextData[_keyArray.Length];
				// The three GETs run in this order and stop at the first failure, returning that
				// ErrorResult; any later slots stay null.
				requestResult = sendMessage(INDEX_MAXCAPACITY, (Hashtable)idparam, target);
				if (requestResult != null)
				{
					return requestResult;
				}
				requestResult = sendMessage(INDEX_LEVEL, (Hashtable)idparam, target);
				if (requestResult != null)
				{
					return requestResult;
				}
				requestResult = sendMessage(INDEX_TYPE, (Hashtable)idparam, target);
				if (requestResult != null)
				{
					return requestResult;
				}
				return toRequestResult();
			// Logic type 3 answers without a device call: one supply at index 1, with
			// TONER_UNKNOWN.
			case 3:
				indexes.Add(1);
				levels.Add(TONER_UNKNOWN);
				requestResult = new RequestResult(levels);
				requestResult.Index = indexes;
				return requestResult;
			case 4:
			{
				_containsIndex = false;
				_cxDataArray = new ContextData[_keyArray.Length];
				requestResult = sendMessage(TONER_LEVEL, (Hashtable)idparam, target);
				if (requestResult != null)
				{
					return requestResult;
				}
				requestResult = sendMessage(TONER_INDEX, (Hashtable)idparam, target);
				if (requestResult != null)
				{
					return requestResult;
				}
				ArrayList tonerLevels = _cxDataArray[TONER_LEVEL].IntegerList;
				ArrayList tonerIndexes = _cxDataArray[TONER_INDEX].IntegerList;
				// Level and index lists must pair up one to one; if their lengths differ the
				// result is OP_UNEXPECTED_RESPONSE.
				if (tonerLevels.Count != tonerIndexes.Count)
				{
					return new ErrorResult(Operator_Fields.OP_UNEXPECTED_RESPONSE);
				}
				for (int i = 0; i < tonerLevels.Count; i++)
				{
					// Raw indexes are shifted down by 9, so 10 becomes 1, and a raw level of -100
					// is reported as TONER_NEAR_EMPTY (-3). Both lists are updated in place, then
					// returned as the values and the Index.
					int index = (int)tonerIndexes[i] - 9;
					int level = (int)tonerLevels[i];
					if (level == TONER_NEAR_EMPTY2)
					{
						level = TONER_NEAR_EMPTY;
					}
					tonerLevels[i] = level;
					tonerIndexes[i] = index;
				}
				RequestResult tonerResult = new RequestResult(tonerLevels);
				tonerResult.Index = tonerIndexes;
				return tonerResult;
			}
			// Any other logic type gets four fixed supplies at indexes 1 to 4, each TONER_UNKNOWN.
			default:
				indexes.Add(1);
				levels.Add(TONER_UNKNOWN);
				indexes.Add(2);
				levels.Add(TONER_UNKNOWN);
				indexes.Add(3);
				levels.Add(TONER_UNKNOWN);
				indexes.Add(4);
				levels.Add(TONER_UNKNOWN);
				requestResult = new RequestResult(levels);
				requestResult.Index = indexes;
				return requestResult;
			}
		}

		private RequestResult toRequestResult()
		{
			RequestResult result;
			// The Index comes from the SubList of the max-capacity response, the same response
			// whose Count sets the row count in TonerCurrentLevel.
			ArrayList subList = _cxDataArray[INDEX_MAXCAPACITY].SubList;
			ArrayList tonerCurrentLevel = TonerCurrentLevel;
			if (tonerCurrentLevel != null)
			{
				result = new RequestResult(tonerCurrentLevel);
				result.Index = subList;
			}
			else
			{
				result = new ErrorResult(Operator_Fields.OP_UNEXPECTED_RESPONSE);
			}
			return result;
		}

		/// <summary>
		/// The ref arguments are only read, never reassigned, so the caller's raw values stay
		/// unchanged for the row array.
		/// </summary>
		private int returnTonerCurrentLevel(ref int? maxCapacity, ref int? currentLevel, ref int? type)
		{
			logger.LogTrace("returnTonerCurrentLevel(): Return maxCapacity = {0}, currentLevel={1}, type={2}", maxCapacity, currentLevel, type);
			// Any missing value makes the row TONER_UNKNOWN.
			if (!maxCapacity.HasValue || !currentLevel.HasValue || !type.HasValue)
			{
				return TONER_UNKNOWN;
			}
			if (TYPE_TONER.Equals(type))
			{
				// This reads as 0 > maxCapacity, so a negative max capacity gives TONER_UNKNOWN.
				if (Int32ExtentionMethods.CompareTo(0, maxCapacity) > 0)
				{
					logger.LogTrace("returnTonerCurrentLevel(): Return TONER_UNKNOWN = {0}", TONER_UNKNOWN);
					return TONER_UNKNOWN;
				}
				// A currentLevel at or below 0 is a status code: 0 means empty, -1 unknown, -2 not
				// empty (unknown for logicType 2), -3 near empty, and anything lower unknown.
				if (Int32ExtentionMethods.CompareTo(0, currentLevel) >= 0)
				{
					if (Int32ExtentionMethods.CompareTo(0, currentLevel) == 0)
					{
						logger.LogTrace("returnTonerCurrentLevel(): Return TONER_EMPTY = {0}", TONER_EMPTY);
						return TONER_EMPTY;
					}
					if (Int32ExtentionMethods.CompareTo(-1, currentLevel) == 0)
					{
						logger.LogTrace("TonerCurrentLevelOp.returnTonerCurrentLevel(): Return TONER_UNKNOWN = {0}", TONER_UNKNOWN);
						return TONER_UNKNOWN;
					}
					if (Int32ExtentionMethods.CompareTo(-2, currentLevel) == 0)
					{
						if (logicType == 2)
						{
							logger.LogTrace("TonerCurrentLevelOp.returnTonerCurrentLevel(): Return TONER_UNKNOWN = {0}", TONER_UNKNOWN);
							return TONER_UNKNOWN;
						}
						logger.LogTrace("TonerCurrentLevelOp.returnTonerCurrentLevel(): Return TONER_NOT_EMPTY = {0}", TONER_NOT_EMPTY);
						return TONER_NOT_EMPTY;
					}
					if (Int32ExtentionMethods.CompareTo(-3, currentLevel) == 0)
					{
						logger.LogTrace("TonerCurrentLevelOp.returnTonerCurrentLevel(): Return TONER_NEAR_EMPTY = {0}", TONER_NEAR_EMPTY);
						// Near empty is returned as 5 here, not as TONER_NEAR_EMPTY.
						return 5;
					}
					logger.LogTrace("TonerCurrentLevelOp.returnTonerCurrentLevel(): Return TONER_UNKNOWN = {0}", TONER_UNKNOWN);
					return TONER_UNKNOWN;
				}
				// A positive level becomes a rounded percentage: 30 of 120 gives 25. Math.Round
				// rounds halves to even, so 1 of 200 (0.5) gives 0 and 3 of 200 (1.5) gives 2.
				return (int)Math.Round((double)(currentLevel * 100) / (double)maxCapacity);
			}
			if (TYPE_WASTE_TONER.Equals(type))
			{
				// For waste supplies only 0 maps to WASTE_FULL and -3 to WASTE_AT_LEAST_ONE; any
				// other level, positive ones included, gives TONER_UNKNOWN.
				if (Int32ExtentionMethods.CompareTo(0, currentLevel) == 0)
				{
					logger.LogTrace("TonerCurrentLevelOp.returnTonerCurrentLevel(): Return WASTE_FULL = {0}", WASTE_FULL);
					return WASTE_FULL;
				}
				if (Int32ExtentionMethods.CompareTo(-3, currentLevel) == 0)
				{
					logger.LogTrace("TonerCurrentLevelOp.returnTonerCurrentLevel(): Return WASTE_AT_LEAST_ONE = {0}", WASTE_AT_LEAST_ONE);
					return WASTE_AT_LEAST_ONE;
				}
				logger.LogTrace("TonerCurrentLevelOp.returnTonerCurrentLevel(): Return TONER_UNKNOWN = {0}", TONER_UNKNOWN);
				return TONER_UNKNOWN;
			}
			logger.LogTrace("TonerCurrentLevelOp.returnTonerCurrentLevel(): Return TONER_UNKNOWN = {0}", TONER_UNKNOWN);
			return TONER_UNKNOWN;
		}

		private ErrorResult sendMessage(int index, Hashtable idparam, Target dt)
		{
			AdaptorMessage adaptorMessage = AdaptorMessage.create(adaptor);
			adaptorMessage.Key = _keyArray[index];
			adaptorMessage.setType(AdaptorMessage.GET);
			if (_containsIndex)
			{
				adaptorMessage.addIndex(_hrDeviceIndex);
			}
			adaptorMessage.setParameter(idparam);
			// The response is stored in the slot named by index, where later reads expect to find
			// it.
			_cxDataArray[index] = context.sendMessage(adaptor, dt, adaptorMessage);
			ErrorObject error = context.getError();
			if (error.Error)
			{
				return new ErrorResult(error);
			}
			return null;
		}
	}

	/// <summary>
	/// Compares an int with a nullable int and treats null as smaller, so 0.CompareTo(null) returns
	/// 1, the same result as when intValue is larger.
	/// </summary>
	internal static class Int32ExtentionMethods
	{
		public static int CompareTo(this int intValue, int? valueToCompare)
		{
			if (valueToCompare.HasValue)
			{
				return intValue.CompareTo(valueToCompare.Value);
			}
			return 1;
		}
	}
}
