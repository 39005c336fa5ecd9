using MathNet.Numerics.Distributions;
using MathNet.Numerics.Statistics;
using OBROVIK.Analytics.TonerPrediction.Toner;
using System;
using System.Collections.Generic;
using System.Linq;

namespace OBROVIK.Analytics.TonerPrediction.Abstract
{
  /// <summary>
  /// Provides functionality to predict the replacement date of a toner cartridge.
  /// </summary>
  public abstract class TonerReplacementPredictionModel : IPredictTonerReplacement
  {
    /// <summary>
    /// Added to the mean daily level change, so the linear projection uses one standard deviation
    /// below the mean. Example: mean -2 and deviation 0.5 give a daily change of -2.5.
    /// </summary>
    public const double LINEAR_PREDICTION_SIGMA = -1D;

    /// <summary>
    /// Measured in months of history, not in readings. At or above this length, ValidateInputs
    /// turns off the minimum replacement count check.
    /// </summary>
    protected const int MINIMUM_TONER_HISTORY_FOR_ANALYSIS = 3;
    /// <summary>
    /// Readings older than this many months before the latest reading are dropped by PreProcess.
    /// </summary>
    protected const int MAXIMUM_TONER_HISTORY_FOR_ANALYSIS = 24;
    /// <summary>
    /// Only readings up to this many months before the latest reading are screened for implausible
    /// level drops in PreProcess.
    /// </summary>
    protected const int LATEST_TONER_HISTORY_FOR_SAMPLING = 1;
    /// <summary>
    /// A rise in toner level larger than this many percentage points between two readings is
    /// counted as a cartridge replacement.
    /// </summary>
    protected const ushort MINIMUM_TONER_REPLACEMENT_THRESHOLD = 50;
    /// <summary>
    /// Histories shorter than MINIMUM_TONER_HISTORY_FOR_ANALYSIS months must contain at least this
    /// many replacements, or GetSimulatedLevelChanges throws.
    /// </summary>
    protected const ushort MINIMUM_TONER_REPLACEMENT_FOR_ANALYSIS = 3;
    /// <summary>
    /// Checked against the days from today to the predicted date. Zero still passes, but a date in
    /// the past throws.
    /// </summary>
    protected const ushort MINIMUM_REMAINING_DAYS_PREDICTION = 0;
    /// <summary>
    /// A predicted date more than this many days from today is rejected as out of range.
    /// </summary>
    protected const ushort MAXIMUM_REMAINING_DAYS_PREDICTION = 730;

    /// <summary>
    /// Pseudo random number generator.
    /// </summary>
    protected static Random _rand = new Random();

    /// <summary>
    /// Sorted dictionary of the realtime toner history to use for prediction.
    /// </summary>
    protected readonly SortedDictionary<DateTime, Tuple<DateTime, ushort>> _tonerHistory = new SortedDictionary<DateTime, Tuple<DateTime, ushort>>();

    /// <summary>
    /// Sorted dictionary of the counter history to use for sampling.
    /// </summary>
    protected readonly SortedDictionary<DateTime, Tuple<DateTime, uint>> _counterHistory = new SortedDictionary<DateTime, Tuple<DateTime, uint>>();

    /// <summary>
    /// Toner and counter sampling factors to use for prediction. The key is:
    /// Item1 - Number of months to include in sampling.
    /// The value is:
    /// Item1 - Lower confidence level.
    /// Item2 - Upper confidence level.
    /// </summary>
    protected readonly Dictionary<Tuple<short, short>, Tuple<short, short>> _samplingFactors = new Dictionary<Tuple<short, short>, Tuple<short, short>>();

    /// <summary>
    /// The toner history after adjusting the skipped data points.
    /// </summary>
    public readonly SortedDictionary<DateTime, ushort> AdjustedTonerHistory = new SortedDictionary<DateTime, ushort>();

    /// <summary>
    /// Toner entries that were discarded because another entry existed for the same day.
    /// </summary>
    public readonly List<Tuple<DateTime, ushort>> DuplicateTonerEntries = new List<Tuple<DateTime, ushort>>();

    /// <summary>
    /// Counter entries that were discarded because another entry existed for the same day.
    /// </summary>
    public readonly List<Tuple<DateTime, uint>> DuplicateCounterEntries = new List<Tuple<DateTime, uint>>();

    /// <summary>
    /// Toner entries that were discarded because their level was out of range.
    /// </summary>
    public readonly List<Tuple<DateTime, ushort>> InvalidTonerEntries = new List<Tuple<DateTime, ushort>>();

    /// <summary>
    /// Counter entries that were discarded because their value was out of range.
    /// </summary>
    public readonly List<Tuple<DateTime, uint>> InvalidCounterEntries = new List<Tuple<DateTime, uint>>();

    /// <summary>
    /// Toner entries that were skipped during pre-processing, with the reason.
    /// </summary>
    public readonly List<Tuple<DateTime, ushort, string>> SkippedTonerEntries = new List<Tuple<DateTime, ushort, string>>();

    /// <summary>
    /// The simulated daily toner levels and level changes.
    /// </summary>
    public readonly List<Tuple<DateTime, ushort?, double?, double?>> SimulatedLevelChanges = new List<Tuple<DateTime, ushort?, double?, double?>>();

    /// <summary>
    /// The level changes used to compute the linear prediction.
    /// </summary>
    public readonly List<Tuple<DateTime, double>> LinearTrainingData = new List<Tuple<DateTime, double>>();

    /// <summary>
    /// The projected daily levels of the linear prediction.
    /// </summary>
    public readonly List<Tuple<DateTime, double?, double?>> LinearPredictionLevelChanges = new List<Tuple<DateTime, double?, double?>>();

    /// <summary>
    /// Constructor.
    /// </summary>
    protected TonerReplacementPredictionModel()
    {
    }

    #region Public Methods

    /// <summary>
    /// Calculates the replacement date for the given toner and counter histories.
    /// </summary>
    /// <param name="tonerHistory">A collection of toner levels.</param>
    /// <param name="counterHistory">A collection of counter values.</param>
    /// <returns>The replacement date for the toner cartridge and the lower and upper confidence levels.</returns>
    public abstract Tuple<DateTime, int, int> Calculate(IEnumerable<Tuple<DateTime, ushort>> tonerHistory, IEnumerable<Tuple<DateTime, uint>> counterHistory);

    /// <summary>
    /// Returns the prediction based on the latest sample.
    /// </summary>
    protected abstract Tuple<DateTime, int, int> GetReplacementDatePrediction();

    /// <summary>
    /// The number of times toner has been replaced.
    /// </summary>
    public ushort TonerReplacementCount { get; private set; }

    #region Linear Regression

    /// <summary>
    /// Mean of the non-positive simulated daily level changes, in percentage points per day.
    /// </summary>
    public double LinearMean { get; private set; }

    /// <summary>
    /// Standard deviation of the non-positive simulated daily level changes.
    /// </summary>
    public double LinearStandardDeviation { get; private set; }

    /// <summary>
    /// LinearMean plus LINEAR_PREDICTION_SIGMA times LinearStandardDeviation. It must be negative,
    /// or the prediction throws.
    /// </summary>
    public double LinearLevelChange { get; private set; }

    public int LinearPredictionRemainingDays { get; protected set; }

    public DateTime LinearPredictionReplacementDate { get; protected set; }

    public int LinearPredictionLowerConfidenceLevel { get; protected set; }

    public int LinearPredictionUpperConfidenceLevel { get; protected set; }

    #endregion

    #endregion

    /// <summary>
    /// Whether the toner history is long enough to skip the minimum toner replacement check.
    /// </summary>
    protected bool BypassMinimumTonerReplacementCheck { get; set; }

    #region Protected Methods

    /// <summary>
    /// Gets a random prediction.
    /// </summary>
    /// <returns>The replacement date.</returns>
    protected Tuple<DateTime, int, int> GetRandomPrediction()
    {
      // Requires at least one toner reading, because Last() throws on an empty history. The offset
      // is 0 to 14 days after the latest reading.
      var replacementDate = _tonerHistory.Keys.Last().AddDays(_rand.Next(0, 15));
      // The upper bound of Random.Next is exclusive, so this yields -5 to -1.
      var lowerConfidenceLevelRemainingDays = _rand.Next(-5, 0);
      // The + 1 makes 15 reachable, so this yields 0 to 15.
      var upperConfidenceLevelRemainingDays = _rand.Next(0, 15 + 1);

      return new Tuple<DateTime, int, int>(replacementDate, lowerConfidenceLevelRemainingDays, upperConfidenceLevelRemainingDays);
    }

    /// <summary>
    /// Removes invalid and Duplicate data points from the toner history
    /// and stores them in the Duplicate History and/or Invalid History
    /// collections.
    /// </summary>
    /// <param name="tonerHistory">The toner history collection to use.</param>
    protected void RemoveInvalidOrDuplicateTonerEntries(IEnumerable<Tuple<DateTime, ushort>> tonerHistory)
    {
      // Only the working dictionary is reset here. The Duplicate and Invalid lists keep growing
      // across calls.
      _tonerHistory.Clear();

      if (tonerHistory == null)
      {
        throw new NotEnoughTonerHistoryException("The toner history is null.");
      }

      foreach (var th in tonerHistory)
      {
        // Levels are percentages. The >= 0 test always holds for a ushort, so only values above
        // 100 are rejected.
        if (th.Item2 >= 0 && th.Item2 <= 100)
        {
          // Readings are bucketed by calendar day, and for each day the latest time of day is
          // kept.
          if (!_tonerHistory.Keys.Contains(th.Item1.Date))
          {
            _tonerHistory.Add(th.Item1.Date, new Tuple<DateTime, ushort>(th.Item1, th.Item2));
          }
          else if (DateTime.Compare(th.Item1, _tonerHistory[th.Item1.Date].Item1) > 0)
          {
            // A later reading on the same day replaces the stored one, and the replaced reading is
            // recorded as the duplicate.
            DuplicateTonerEntries.Add(new Tuple<DateTime, ushort>(_tonerHistory[th.Item1.Date].Item1, _tonerHistory[th.Item1.Date].Item2));
            _tonerHistory[th.Item1.Date] = new Tuple<DateTime, ushort>(th.Item1, th.Item2);
          }
          else
          {
            // An earlier or equal timestamp on an existing day is discarded. For equal timestamps
            // the first reading seen wins.
            DuplicateTonerEntries.Add(new Tuple<DateTime, ushort>(th.Item1, th.Item2));
          }
        }
        else
        {
          InvalidTonerEntries.Add(new Tuple<DateTime, ushort>(th.Item1, th.Item2));
        }
      }
    }

    /// <summary>
    /// Removes invalid and Duplicate data points from the counter history
    /// and stores them in the Duplicate History and/or Invalid History
    /// collections.
    /// </summary>
    /// <param name="counterHistory">The counter history collection to use.</param>
    protected void RemoveInvalidOrDuplicateCounterEntries(IEnumerable<Tuple<DateTime, uint>> counterHistory)
    {
      // Unlike the toner history, a null counter history is allowed and simply leaves this empty.
      _counterHistory.Clear();

      if (counterHistory != null)
      {
        foreach (var ch in counterHistory)
        {
          // Always true for a uint, so no counter entry is ever classed as invalid here.
          if (ch.Item2 >= 0)
          {
            // Same per-day rule as the toner history: the latest reading of each calendar day is
            // kept.
            if (!_counterHistory.Keys.Contains(ch.Item1.Date))
            {
              _counterHistory.Add(ch.Item1.Date, new Tuple<DateTime, uint>(ch.Item1, ch.Item2));
            }
            else if (DateTime.Compare(ch.Item1, _counterHistory[ch.Item1.Date].Item1) > 0)
            {
              DuplicateCounterEntries.Add(new Tuple<DateTime, uint>(_counterHistory[ch.Item1.Date].Item1, _counterHistory[ch.Item1.Date].Item2));
              _counterHistory[ch.Item1.Date] = new Tuple<DateTime, uint>(ch.Item1, ch.Item2);
            }
            else
            {
              DuplicateCounterEntries.Add(new Tuple<DateTime, uint>(ch.Item1, ch.Item2));
            }
          }
          else
          {
            InvalidCounterEntries.Add(new Tuple<DateTime, uint>(ch.Item1, ch.Item2));
          }
        }
      }
    }

    /// <summary>
    /// Analyzes the parsed collections and checks if the minimum period
    /// history is available for the analysis.
    /// </summary>
    protected void ValidateInputs()
    {
      if (_tonerHistory.Count == 0)
      {
        throw new NotEnoughTonerHistoryException("There is no toner history to analyze.");
      }

      var tonerHistoryLatestDateOnRecord = _tonerHistory.Keys.Last();
      var tonerHistoryOldestDateOnRecord = _tonerHistory.Keys.First();
      // 30.436875 is the average length of a Gregorian month in days. Example: 92 days gives about
      // 3.02 months, which enables the bypass.
      var tonerHistoryLengthInMonths = (tonerHistoryLatestDateOnRecord - tonerHistoryOldestDateOnRecord).Days / 30.436875;

      BypassMinimumTonerReplacementCheck = tonerHistoryLengthInMonths >= MINIMUM_TONER_HISTORY_FOR_ANALYSIS;
    }

    /// <summary>
    /// Flat structure of the toner history.
    /// </summary>
    /// <param name="endDate">The date until which the daily level changes need to be recorded.</param>
    /// <returns>The daily level changes.</returns>
    protected SortedList<DateTime, double?> GetActualLevelChanges(DateTime endDate)
    {
      var actualLevelChanges = new SortedList<DateTime, double?>();

      // The first reading only seeds the previous values. It gets no entry of its own, because it
      // has no predecessor.
      var tonerHistoryPreviousDate = _tonerHistory.First().Key;
      var tonerHistoryPreviousLevel = _tonerHistory.First().Value.Item2;

      var i = 0;
      foreach (var th in _tonerHistory)
      {
        if (th.Key > endDate)
        {
          break;
        }

        if (i > 0)
        {
          // Only readings exactly one day apart produce a change. Larger gaps get a null entry, so
          // callers can tell a gap from zero usage.
          if ((th.Key - tonerHistoryPreviousDate).Days == 1)
          {
            actualLevelChanges.Add(th.Key, th.Value.Item2 - tonerHistoryPreviousLevel);
          }
          else
          {
            actualLevelChanges.Add(th.Key, null);
          }
        }

        tonerHistoryPreviousDate = th.Key;
        tonerHistoryPreviousLevel = th.Value.Item2;
        i++;
      }

      return actualLevelChanges;
    }

    /// <summary>
    /// Flat structure of the toner history.
    /// </summary>
    /// <param name="baseDate">The date from which the history will serve as the base data.</param>
    /// <param name="endDate">The date until which the daily level changes need to be recorded.</param>
    /// <returns>A sorted list containing daily level changes.</returns>
    protected IList<Tuple<DateTime, double>> GetSimulatedLevelChanges(DateTime baseDate, DateTime endDate)
    {
      IList<Tuple<DateTime, double>> simulatedLevelChanges = new List<Tuple<DateTime, double>>();

      // Changes are spread over the days from baseDate onward. The callers pass the first toner
      // date, so no extra days are added before the first reading.
      var tonerHistoryPreviousDate = baseDate;
      // Declared as double so the per-day change below is computed as a fraction rather than
      // truncated by integer division.
      double tonerHistoryPreviousLevel = _tonerHistory.First().Value.Item2;

      var i = 0;
      TonerReplacementCount = 0;
      foreach (var th in _tonerHistory)
      {
        if (th.Key > endDate)
        {
          break;
        }

        if (i > 0)
        {
          var daysBetweenTonerReadings = (th.Key - tonerHistoryPreviousDate).Days;
          // The change across a gap is spread evenly over each day of the gap. Example: 80 then 74
          // four days later gives -1.5 per day.
          var levelChange = (th.Value.Item2 - tonerHistoryPreviousLevel) / (th.Key - tonerHistoryPreviousDate).Days;

          for (var x = 0; x < daysBetweenTonerReadings; x++)
          {
            simulatedLevelChanges.Add(new Tuple<DateTime, double>(tonerHistoryPreviousDate.AddDays(x + 1), levelChange));
          }

          // The count is reset on every call, because the loop above recomputes it from scratch.
          if (th.Value.Item2 - tonerHistoryPreviousLevel > MINIMUM_TONER_REPLACEMENT_THRESHOLD)
          {
            TonerReplacementCount++;
          }
        }

        tonerHistoryPreviousDate = th.Key;
        tonerHistoryPreviousLevel = th.Value.Item2;
        i++;
      }

      var tonerHistoryLengthInMonths = (_tonerHistory.Keys.Last() - _tonerHistory.Keys.First()).Days / 30.436875;
      // Long histories skip this check. Otherwise too few detected replacements aborts the whole
      // prediction.
      if (!BypassMinimumTonerReplacementCheck && TonerReplacementCount < MINIMUM_TONER_REPLACEMENT_FOR_ANALYSIS)
      {
        throw new NotEnoughTonerHistoryException(string.Format("There is not enough toner history for analysis. At least {0} months of data is needed but only {1} month(s) of data is supplied or at least {2} toner replacements are needed but only {3} toner replacement(s) were identified.", MINIMUM_TONER_HISTORY_FOR_ANALYSIS, Math.Round(tonerHistoryLengthInMonths, 2), MINIMUM_TONER_REPLACEMENT_FOR_ANALYSIS, TonerReplacementCount));
      }

      return simulatedLevelChanges;
    }

    /// <summary>
    /// Gets the mean and standard deviation of the daily counter change.
    /// </summary>
    /// <param name="counterChangeDailyStats">The mean and standard deviation of the daily counter change.</param>
    /// <returns>true if the stats could be evaluated.</returns>
    protected bool GetCounterChangeStats(out Tuple<double, double> counterChangeDailyStats)
    {
      counterChangeDailyStats = new Tuple<double, double>(double.NaN, double.NaN);

      if (_counterHistory.Count == 0)
      {
        return false;
      }

      var counterHistoryFirstDate = _counterHistory.Keys.First();
      var counterHistoryLastDate = _counterHistory.Keys.Last();

      IList<Tuple<DateTime, double>> counterChanges = new List<Tuple<DateTime, double>>();

      var counterHistoryPreviousDate = counterHistoryFirstDate;
      double counterHistoryPreviousLevel = _counterHistory.First().Value.Item2;

      var useAlternateCounter = false;

      // Each pass drops the first reading whose counter went down, then rescans from the start.
      // This repeats until the series never decreases.
      do
      {
        useAlternateCounter = false;
        counterChanges.Clear();
        var datesToRemove = new List<DateTime>();

        var i = 0;
        foreach (var ch in _counterHistory)
        {
          // _counterHistory only shrinks, so this bound never actually cuts the scan short.
          if (ch.Key > counterHistoryLastDate)
          {
            break;
          }

          if (i > 0)
          {
            var daysBetweenTonerReadings = (ch.Key - counterHistoryPreviousDate).Days;
            // Subtracting from the double previous value keeps the difference signed. A uint
            // subtraction would wrap around instead of going negative.
            var countersChange = (double)(ch.Value.Item2 - counterHistoryPreviousLevel) / (ch.Key - counterHistoryPreviousDate).Days;

            if (countersChange < 0)
            {
              useAlternateCounter = true;
              datesToRemove.Add(ch.Key);
              break;
            }

            for (var x = 0; x < daysBetweenTonerReadings; x++)
            {
              counterChanges.Add(new Tuple<DateTime, double>(counterHistoryPreviousDate.AddDays(x + 1), countersChange));
            }
          }

          counterHistoryPreviousDate = ch.Key;
          counterHistoryPreviousLevel = ch.Value.Item2;
          i++;
        }

        foreach (var toRemove in datesToRemove)
        {
          _counterHistory.Remove(toRemove);
        }

      } while (useAlternateCounter);

      // Only changes from the final, non-decreasing pass are used. With a single counter reading,
      // the list is empty and the statistics come back as NaN.
      var statistics = counterChanges.Select(c => c.Item2).MeanStandardDeviation();
      counterChangeDailyStats = new Tuple<double, double>(statistics.Item1, statistics.Item2);

      return true;
    }

    /// <summary>
    /// Gets the change in the counter between the given date and the previous day.
    /// </summary>
    protected double? GetCounterChange(DateTime currentDate)
    {
      var previousDate = currentDate.AddDays(-1);

      // Only returns a value when both days have a reading. Gaps give null rather than a change
      // averaged over the gap.
      if (_counterHistory.ContainsKey(currentDate) && _counterHistory.ContainsKey(previousDate))
      {
        double currentCounterValue = _counterHistory[currentDate].Item2;
        double previousCounterValue = _counterHistory[previousDate].Item2;

        return currentCounterValue - previousCounterValue;
      }

      return null;
    }
    /// <summary>
    /// Removes the toner entries where the counter value did not change between the two points in time.
    /// </summary>
    protected void RemoveTonerEntriesWithNoCounterChange()
    {
      if (_counterHistory.Count == 0)
      {
        return;
      }

      var counterHistoryPreviousDate = _counterHistory.Keys.First();
      var counterHistoryPreviousLevel = _counterHistory.Values.First().Item2;

      var skippedTonerDates = new List<Tuple<DateTime, DateTime, ushort, ushort, uint>>();

      var i = 0u;
      foreach (var ch in _counterHistory)
      {
        // A toner drop with no printing in between is treated as noise. Later readings in the same
        // idle span are compared with the level at its start.
        if (i > 0 && ch.Value.Item2 - counterHistoryPreviousLevel == 0 && _tonerHistory.ContainsKey(counterHistoryPreviousDate))
        {
          var tonerHistoryPreviousLevel = _tonerHistory[counterHistoryPreviousDate].Item2;

          for (var skippedDate = counterHistoryPreviousDate.AddDays(1); skippedDate <= ch.Key; skippedDate = skippedDate.AddDays(1))
          {
            if (_tonerHistory.ContainsKey(skippedDate) && _tonerHistory[skippedDate].Item2 - tonerHistoryPreviousLevel != 0)
            {
              skippedTonerDates.Add(new Tuple<DateTime, DateTime, ushort, ushort, uint>(skippedDate, counterHistoryPreviousDate, _tonerHistory[skippedDate].Item2, tonerHistoryPreviousLevel, counterHistoryPreviousLevel));
            }
          }
        }

        counterHistoryPreviousDate = ch.Key;
        counterHistoryPreviousLevel = ch.Value.Item2;
        i++;
      }

      // Removal is deferred until after the scan, because changing _tonerHistory while iterating
      // it would throw.
      foreach (var std in skippedTonerDates)
      {
        SkippedTonerEntries.Add(new Tuple<DateTime, ushort, string>(_tonerHistory[std.Item1].Item1, _tonerHistory[std.Item1].Item2, string.Format("This data point was skipped because toner level changed between {0} and {1} from {2} to {3} without the counter (= {4}) changing in the same time period.", std.Item2, std.Item1, std.Item4, std.Item3, std.Item5)));
        _tonerHistory.Remove(std.Item1);
      }
    }

    /// <summary>
    /// Removes old and implausible data points from the toner history and
    /// builds the adjusted toner history.
    /// </summary>
    protected void PreProcess()
    {
      // Throws on an empty history, so ValidateInputs must have run first.
      var tonerHistoryLatestDateOnRecord = _tonerHistory.Keys.Last();

      #region Remove data points of Old History

      // AddMonths keeps the day of the month. Example: with 24 months and a latest date of 15
      // March, anything before 15 March two years earlier is dropped.
      var tonerCutOffDate = tonerHistoryLatestDateOnRecord.AddMonths(-MAXIMUM_TONER_HISTORY_FOR_ANALYSIS);

      // ToList takes a snapshot of the keys, so entries can be removed inside the loop.
      foreach (var th in _tonerHistory.Where(e => e.Key < tonerCutOffDate).Select(e => e.Key).ToList())
      {
        SkippedTonerEntries.Add(new Tuple<DateTime, ushort, string>(_tonerHistory[th].Item1, _tonerHistory[th].Item2, string.Format("This data point was skipped because it is older than {0} months.", MAXIMUM_TONER_HISTORY_FOR_ANALYSIS)));

        _tonerHistory.Remove(th);
      }

      #endregion

      #region Remove data-points that appear to be due to shake/misc

      var baseDate = tonerHistoryLatestDateOnRecord.AddMonths(-LATEST_TONER_HISTORY_FOR_SAMPLING);

      var lastMonthHistory = GetActualLevelChanges(baseDate);

      Tuple<double, double> counterChangeDailyStats;

      // Also removes decreasing counter readings from _counterHistory as a side effect, which
      // affects the counter scans below.
      var useCountersToChangeStats = GetCounterChangeStats(out counterChangeDailyStats);

      // Only consecutive-day changes that are zero or negative are used, so refills and gaps do
      // not widen the band.
      var lastMonthHistoryStats = lastMonthHistory.Where(x => x.Value != null && x.Value <= 0).Select(c => (double)c.Value).MeanStandardDeviation();
      var counterChangeMean = lastMonthHistoryStats.Item1;
      var counterChangeSigma = lastMonthHistoryStats.Item2;

      var lastMonthHistoryMedian = lastMonthHistory.Where(x => x.Value != null && x.Value <= 0).Select(c => (double)c.Value).Median();

      // Drops outside the mean ±2 standard deviations are candidates for removal.
      var minMultiplyFactor = counterChangeMean + (-2) * counterChangeSigma;
      var maxMultiplyFactor = counterChangeMean + (2) * counterChangeSigma;

      var toRemoveTonerHistory = new List<Tuple<DateTime, string>>();

      var tonerHistoryCount = 0;
      foreach (var th in _tonerHistory)
      {
        if (th.Key > baseDate)
        {
          break;
        }

        // lastMonthHistory has an entry for every reading after the first up to baseDate, so
        // tonerHistoryCount > 0 keeps this lookup from throwing.
        if (tonerHistoryCount > 0 &&
          lastMonthHistory[th.Key] != null && (lastMonthHistory[th.Key] < minMultiplyFactor || lastMonthHistory[th.Key] > maxMultiplyFactor) &&
            lastMonthHistory[th.Key] < 0)
        {
          var ctValue = GetCounterChange(th.Key);
          // An outlier drop is kept only when the counter rose that day by more than the mean plus
          // one standard deviation of the daily counter change, that is, when heavy printing
          // explains it.
          if (!useCountersToChangeStats || ctValue == null || ctValue - counterChangeDailyStats.Item2 <= counterChangeDailyStats.Item1)
          {
            toRemoveTonerHistory.Add(new Tuple<DateTime, string>(th.Key, $"This data point was skipped because change in level from the previous level is less than {minMultiplyFactor} or greater than {maxMultiplyFactor}."));
          }
        }
        tonerHistoryCount++;
      }

      if (_counterHistory.Count > 0)
      {
        var counterHistoryPreviousDate = _counterHistory.Keys.First();
        var counterHistoryPreviousLevel = _counterHistory.Values.First().Item2;

        var j = 0;
        foreach (var ch in _counterHistory)
        {
          // <= 0 also catches counter decreases, unlike RemoveTonerEntriesWithNoCounterChange,
          // which only checks for an exact zero.
          if (j > 0 && ch.Value.Item2 - counterHistoryPreviousLevel <= 0 && _tonerHistory.ContainsKey(counterHistoryPreviousDate))
          {
            var tonerHistoryPreviousLevel = _tonerHistory[counterHistoryPreviousDate].Item2;

            for (var skippedDate = counterHistoryPreviousDate.AddDays(1); skippedDate <= ch.Key; skippedDate = skippedDate.AddDays(1))
            {
              if (_tonerHistory.ContainsKey(skippedDate) && _tonerHistory[skippedDate].Item2 - tonerHistoryPreviousLevel != 0)
              {
                toRemoveTonerHistory.Add(new Tuple<DateTime, string>(skippedDate, $"This data point was skipped because toner level changed between {counterHistoryPreviousDate} and {skippedDate} from {tonerHistoryPreviousLevel} to {_tonerHistory[skippedDate].Item2} without the counter (= {counterHistoryPreviousLevel}) changing in the same time period."));
              }
            }
          }

          counterHistoryPreviousDate = ch.Key;
          counterHistoryPreviousLevel = ch.Value.Item2;
          j++;
        }
      }

      // Both rules can flag the same day. The set removes duplicates and visits the days in date
      // order.
      var toRemoveTonerHashSet = new SortedSet<DateTime>();

      foreach (var t in toRemoveTonerHistory)
      {
        if (!toRemoveTonerHashSet.Contains(t.Item1))
        {
          toRemoveTonerHashSet.Add(t.Item1);
        }
      }

      #endregion

      #region Remove impossible levels

      // A dense day-by-day grid from the first to the last reading, with null on days that have no
      // reading.
      var adjustedTonerHistory = new SortedList<DateTime, double?>();
      var currentDate = _tonerHistory.First().Key;

      while (currentDate <= _tonerHistory.Last().Key)
      {
        if (_tonerHistory.ContainsKey(currentDate))
        {
          adjustedTonerHistory.Add(currentDate, _tonerHistory[currentDate].Item2);
        }
        else
        {
          adjustedTonerHistory.Add(currentDate, null);
        }

        currentDate = currentDate.AddDays(1);
      }

      foreach (var td in toRemoveTonerHashSet)
      {
        var lookUpDate = td;
        // Walks back to the nearest day with a level. This relies on the first day of the grid
        // never being flagged, which holds while the removed days are never the first reading.
        do
        {
          lookUpDate = lookUpDate.AddDays(-1);
        } while (adjustedTonerHistory[lookUpDate] == null);

        // A flagged day is replaced by the previous known level plus the typical daily drop, the
        // median of the non-positive changes.
        adjustedTonerHistory[td] = Math.Max(0D, adjustedTonerHistory[lookUpDate].Value + lastMonthHistoryMedian);

        var innerCurrentDateLoop = td.AddDays(1);

        // Later consecutive-day drops are re-chained from the corrected value, so one bad point
        // does not shift the whole run after it.
        while (lastMonthHistory.ContainsKey(innerCurrentDateLoop) && lastMonthHistory[innerCurrentDateLoop] != null && lastMonthHistory[innerCurrentDateLoop] <= 0)
        {
          adjustedTonerHistory[innerCurrentDateLoop] = Math.Max(0D, (adjustedTonerHistory[innerCurrentDateLoop.AddDays(-1)] + lastMonthHistory[innerCurrentDateLoop]).Value);
          innerCurrentDateLoop = innerCurrentDateLoop.AddDays(1);
        }
      }

      AdjustedTonerHistory.Clear();

      foreach (var ath in adjustedTonerHistory)
      {
        if (ath.Value != null)
        {
          // Convert.ToUInt16 rounds the value; the adjusted levels above stay at zero or more.
          AdjustedTonerHistory.Add(ath.Key, Convert.ToUInt16(ath.Value));
        }
      }

      foreach (var thc in toRemoveTonerHistory)
      {
        if (!_tonerHistory.ContainsKey(thc.Item1))
        {
          continue;
        }

        // Only the first reason recorded for a day is logged. After that the day is gone, and
        // repeat reasons are skipped by the ContainsKey check.
        SkippedTonerEntries.Add(new Tuple<DateTime, ushort, string>(_tonerHistory[thc.Item1].Item1, _tonerHistory[thc.Item1].Item2, thc.Item2));
        _tonerHistory.Remove(thc.Item1);
      }

      #endregion
    }

    /// <summary>
    /// Calculates the remaining days till toner exhaustion based on the 
    /// replacement date returned by the abstract method.
    /// </summary>
    /// <param name="replacementDatePrediction">The replacement date prediction.</param>
    protected Tuple<int, int, int> GetRemainingDaysPrediction(Tuple<DateTime, int, int> replacementDatePrediction)
    {
      // Measured from the local current date, so the result depends on when the method runs, not
      // on the history's own dates.
      var remaining = (replacementDatePrediction.Item1 - DateTime.Now.Date).Days;
      return new Tuple<int, int, int>(remaining, replacementDatePrediction.Item2, replacementDatePrediction.Item3);
    }

    /// <summary>
    /// Checks the remaining days count to make sure that it is within the range.
    /// </summary>
    /// <param name="replacementDatePrediction">The replacement date prediction.</param>
    protected void CheckPrediction(Tuple<DateTime, int, int> replacementDatePrediction)
    {
      var remainingDays = GetRemainingDaysPrediction(replacementDatePrediction).Item1;

      if (remainingDays < MINIMUM_REMAINING_DAYS_PREDICTION)
      {
        throw new TonerPredictionOutOfRangeException(string.Format("The prediction is in the past ({0} days from today).", remainingDays));
      }

      if (remainingDays > MAXIMUM_REMAINING_DAYS_PREDICTION)
      {
        throw new TonerPredictionOutOfRangeException(string.Format("The prediction is too far in the future ({0} days from today).", remainingDays));
      }
    }

    /// <summary>
    /// Gets the calculated confidence levels.
    /// </summary>
    protected Tuple<int, int> GetAdjustedConfidenceLevel()
    {
      var lastDate = _tonerHistory.Keys.Last();

      var toneerLastLevel = _tonerHistory.Values.Last().Item2 / 100.0;
      int lc, uc;
      lc = _samplingFactors.Values.Last().Item1;
      uc = _samplingFactors.Values.Last().Item2;

      foreach (var factor in _samplingFactors)
      {
        // Takes the first factor whose month offset has no reading before it. Otherwise the last
        // factor added to the dictionary is used.
        if (_tonerHistory.Keys.Where(d => d < lastDate.AddMonths(factor.Key.Item1)).Count() == 0)
        {
          lc = factor.Value.Item1;
          uc = factor.Value.Item2;
          break;
        }
      }

      // Both bounds are scaled by the latest level as a fraction. Example: a factor of 10 with
      // toner at 40% gives 4.
      return new Tuple<int, int>(Convert.ToInt32(Math.Round(lc * toneerLastLevel)), Convert.ToInt32(Math.Round(uc * toneerLastLevel)));
    }

    /// <summary>
    /// Gets the prediction based on linear regression.
    /// 
    /// The logic is as follows:
    /// 1. Build a daily toner history by spreading the level change between
    /// two readings evenly across the days in between.
    /// 
    /// 2. Compute the mean and the standard deviation of the non-positive
    /// daily level changes of the supplied simulated level changes and
    /// derive the daily level change from them.
    /// 
    /// 3. Keep the non-positive daily level changes as training data.
    /// 
    /// 4. Project the level day by day over the history, restarting at
    /// every toner replacement.
    /// 
    /// 5. Reduce the latest level by the daily level change until the
    /// toner is exhausted; that day is the replacement date.
    /// </summary>
    protected Tuple<DateTime, int, int> GetLinearReplacementDatePrediction(IList<Tuple<DateTime, double>> simulatedLevelChanges)
    {
      // Called for its side effect: it recomputes TonerReplacementCount and may throw when there
      // is not enough history. The result only drives the display series.
      var mergedLevelChanges = GetSimulatedLevelChanges(_tonerHistory.First().Key, _tonerHistory.Last().Key);

      #region Point 1

      double level = _tonerHistory.First().Value.Item2;

      SimulatedLevelChanges.Clear();

      SimulatedLevelChanges.Add(new Tuple<DateTime, ushort?, double?, double?>(_tonerHistory.First().Key, _tonerHistory.First().Value.Item2, level, null));

      foreach (var lc in mergedLevelChanges)
      {
        if (_tonerHistory.ContainsKey(lc.Item1))
        {
          SimulatedLevelChanges.Add(new Tuple<DateTime, ushort?, double?, double?>(lc.Item1, _tonerHistory[lc.Item1].Item2, _tonerHistory[lc.Item1].Item2, lc.Item2));
          level = _tonerHistory[lc.Item1].Item2;
        }
        else
        {
          level += lc.Item2;
          SimulatedLevelChanges.Add(new Tuple<DateTime, ushort?, double?, double?>(lc.Item1, null, (level < 0 ? null : (double?)level), lc.Item2));
        }
      }
      #endregion

      var cutOff = _tonerHistory.Keys.Last();

      // Only zero or negative changes are used, so refills do not pull the mean upward.
      var stats = simulatedLevelChanges.Where(d => d.Item2 <= 0).Select(d => Convert.ToDouble(d.Item2)).MeanStandardDeviation();

      LinearMean = stats.Item1;
      LinearStandardDeviation = stats.Item2;
      LinearLevelChange = LinearMean + (LINEAR_PREDICTION_SIGMA * LinearStandardDeviation);
      LinearTrainingData.Clear();
      LinearTrainingData.AddRange(simulatedLevelChanges.Where(d => d.Item2 <= 0));

      #region Point 4

      var fromDate = _tonerHistory.Keys.First();

      var previousLevel = 0.0;
      var i = 0;
      LinearPredictionLevelChanges.Clear();

      while (fromDate <= cutOff)
      {
        // Restarts the projection on the first day and whenever the level rises by at least the
        // replacement threshold, that is, on a new cartridge.
        if (_tonerHistory.ContainsKey(fromDate) && (i == 0 || (_tonerHistory[fromDate].Item2 - previousLevel) >= MINIMUM_TONER_REPLACEMENT_THRESHOLD))
        {
          LinearPredictionLevelChanges.Add(new Tuple<DateTime, double?, double?>(fromDate, _tonerHistory[fromDate].Item2, _tonerHistory[fromDate].Item2));
        }
        else
        {
          double? levelChange = null;
          // Once the projected level reaches 0 or becomes unknown, later days stay null until the
          // next restart.
          if (LinearPredictionLevelChanges[LinearPredictionLevelChanges.Count - 1].Item3 != null && LinearPredictionLevelChanges[LinearPredictionLevelChanges.Count - 1].Item3 > 0)
          {
            levelChange = (LinearPredictionLevelChanges[LinearPredictionLevelChanges.Count - 1].Item3 + (LinearMean + (LINEAR_PREDICTION_SIGMA * LinearStandardDeviation)));
            if (levelChange < 0)
            {
              levelChange = 0;
            }
          }

          LinearPredictionLevelChanges.Add(new Tuple<DateTime, double?, double?>(fromDate, (_tonerHistory.ContainsKey(fromDate) ? (double?)_tonerHistory[fromDate].Item2 : null), levelChange));
        }

        if (_tonerHistory.ContainsKey(fromDate))
        {
          previousLevel = _tonerHistory[fromDate].Item2;
        }

        fromDate = fromDate.AddDays(1);
        i++;
      }

      #endregion

      #region Point 5

      DateTime previousDate = cutOff;
      double previousToneerLevel = _tonerHistory.Last().Value.Item2;

      // A zero or positive daily change would never exhaust the toner, so the loop below would
      // never end.
      if (LinearLevelChange >= 0)
      {
        throw new TonerPredictionOutOfRangeException(string.Format("A prediction cannot be made because there was no usage pattern (daily level change = {0}).", LinearLevelChange));
      }

      // Counts whole days until the level reaches zero or below. Example: 10% at -2.5 per day ends
      // 4 days after the last reading.
      while (previousToneerLevel > 0)
      {
        previousDate = previousDate.AddDays(1);
        previousToneerLevel += LinearLevelChange;
      }

      #endregion

      var ci = GetAdjustedConfidenceLevel();

      return new Tuple<DateTime, int, int>(previousDate, ci.Item1, ci.Item2);
    }

    #endregion
  }
}
