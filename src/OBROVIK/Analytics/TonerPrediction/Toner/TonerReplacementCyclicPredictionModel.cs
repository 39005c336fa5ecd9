/*
 * Predicts when a toner cartridge will run out by adding cyclic corrections to a linear daily
 * consumption rate. The corrections are Fourier-style cosine and sine terms at weekly and monthly
 * periods, plus a yearly period once at least a year of sampled history exists. Each cyclic stage
 * is least-squares fitted to what the linear rate and the earlier stages leave unexplained. Each
 * stage's per-day predicted changes feed the next regression, so the stages must run weekly,
 * monthly, yearly in that order. The combined series is projected forward from the last reading
 * until the level reaches zero, with a linear fallback when the combined curve strays too far from
 * recorded history. GetConfidenceLevels backtests this by refitting on history cut off at
 * successive cartridge replacements.
 */
using MathNet.Numerics;
using MathNet.Numerics.LinearRegression;
using MathNet.Numerics.Statistics;
using OBROVIK.Analytics.TonerPrediction.Abstract;
using System;
using System.Collections.Generic;
using System.Linq;

namespace OBROVIK.Analytics.TonerPrediction.Toner
{
    public class TonerReplacementCyclicPredictionModel : TonerReplacementPredictionModel
    {
        /// <summary>
        /// Each frequency keeps three results. The first is a per-day predicted absolute level,
        /// which is null from the day after it reaches 0 until a refill re-anchors it. The second
        /// is a per-day predicted change that already includes the linear rate and every earlier
        /// stage. The third is the regression coefficients, in the order intercept, cos e, sin e,
        /// cos 2e, sin 2e.
        /// </summary>
        public readonly List<Tuple<DateTime, double?>> WeeklyPredictionLevel = new List<Tuple<DateTime, double?>>();
        public readonly Dictionary<DateTime, double> WeeklyPredictionLevelChange = new Dictionary<DateTime, double>();
        public readonly List<double> WeeklyRegression = new List<double>();
        public readonly List<Tuple<DateTime, double?>> MonthlyPredictionLevel = new List<Tuple<DateTime, double?>>();
        public readonly Dictionary<DateTime, double> MonthlyPredictionLevelChange = new Dictionary<DateTime, double>();
        public readonly List<double> MonthlyRegression = new List<double>();
        public readonly List<Tuple<DateTime, double?>> YearlyPredictionLevel = new List<Tuple<DateTime, double?>>();
        public readonly Dictionary<DateTime, double> YearlyPredictionLevelChange = new Dictionary<DateTime, double>();
        public readonly List<double> YearlyRegression = new List<double>();
        /// <summary>
        /// The combined series sums the linear rate with every fitted stage;
        /// GetCyclicPredictionDifference reads it and GetConfidenceLevels reports it.
        /// </summary>
        public readonly List<Tuple<DateTime, double?>> CombinedPredictionLevel = new List<Tuple<DateTime, double?>>();
        public readonly Dictionary<DateTime, double> CombinedPredictionLevelChange = new Dictionary<DateTime, double>();
        /// <summary>
        /// Period in days of each cycle. GetEpsilon divides a day offset by it, and the yearly
        /// value also sets the minimum sampled span before a yearly stage is fitted.
        /// </summary>
        private readonly Dictionary<Frequency, double> _rate = new Dictionary<Frequency, double>()
            { { Frequency.Weekly, 7 }, { Frequency.Monthly, 30.45 }, { Frequency.Yearly, 365.25 } };

        /// <summary>
        /// Set on every GetReplacementDatePrediction call. GetConfidenceLevels reads it to choose
        /// the linear or the combined series for its difference and details.
        /// </summary>
        public bool UsedLinear { get; private set; }
        /// <summary>
        /// Harmonics per cycle. Each one adds a cosine and a sine term, giving four regressors and,
        /// with the intercept, five coefficients per stage.
        /// </summary>
        private const int NUMBER_OF_FACTORS = 2;
        /// <summary>
        /// Maximum day gap, in either direction, between the combined curve and the recorded
        /// history before the linear date is returned instead.
        /// </summary>
        protected const ushort FALLBACK_THRESHOLD = 100;

        public TonerReplacementCyclicPredictionModel()
        {
            _samplingFactors.Add(new Tuple<short, short>(-6, -1), new Tuple<short, short>(-15, 15));
            _samplingFactors.Add(new Tuple<short, short>(-10, -1), new Tuple<short, short>(-15, 15));
            _samplingFactors.Add(new Tuple<short, short>(-17, -1), new Tuple<short, short>(-15, 15));
            _samplingFactors.Add(new Tuple<short, short>(-24, -1), new Tuple<short, short>(-15, 15));
        }

        /// <summary>
        /// Phase angle for a day offset is one full turn per period. For example, day 7 weekly
        /// gives 2π and day 14 gives 4π, so the terms repeat every period; int over double divides
        /// as double.
        /// </summary>
        private double GetEpsilon(int day, Frequency frequency)
        {
            return 2.0 * Math.PI * (day / _rate[frequency]);
        }

        /// <summary>
        /// Maps regressor index f to a harmonic of angle e. Even f gives a cosine and odd f a sine,
        /// while integer division f/2 picks the harmonic, so f = 0..3 give cos e, sin e, cos 2e,
        /// sin 2e (f=3: 3/2=1, +1=2, so sin 2e). RunRegression builds its columns in this same
        /// order, so the coefficients line up.
        /// </summary>
        private double GetFactor(double e, int f)
        {
            double cos = e * ((f / 2) + 1);

            return (f % 2 == 0)
                ? Math.Cos(cos)
                : Math.Sin(cos);
        }

        /// <summary>
        /// Evaluates one fitted stage at a day offset: the intercept coefficients[0] plus each of
        /// the four harmonic terms times its coefficient. The list must hold at least five values,
        /// as RunRegression produces.
        /// </summary>
        private double GetPredictedChange(int day, Frequency frequency, IList<double> coefficients)
        {
            double epsilon = GetEpsilon(day, frequency);
            var predictedChange = coefficients[0];
            for (var i = 0; i < (NUMBER_OF_FACTORS * 2); i++)
            {
                predictedChange += coefficients[i + 1] * GetFactor(epsilon, i);
            }

            return predictedChange;
        }

        /// <summary>
        /// Fits one cyclic stage by least squares on non-positive changes only, so refills never
        /// enter the fit. For weekly the target is the residual after the linear rate; for other
        /// stages it is the residual after baseLevelChanges for that date, so that dictionary needs
        /// an entry for every kept date. Results replace the contents of regression in place.
        /// </summary>
        private void RunRegression(IList<Tuple<DateTime, double>> simulatedLevelChanges, Dictionary<DateTime, double> baseLevelChanges, DateTime baseDate, Frequency frequency, List<double> regression)
        {
            var Ys = new List<double>();

            // Cleared before any check, so a failed fit leaves the stage empty rather than holding
            // coefficients from an earlier call.
            regression.Clear();

            var query = simulatedLevelChanges
                .Where(c => c.Item2 <= 0);   //don't include level changes > 0 in the regression
            var length = query.Count();

            if (length == 0)
                throw new NotEnoughTonerHistoryException(string.Format("There is not enough level changes to analyze for {0} regression.", frequency.ToString()));

            var Xs = new double[length][];

            var i = 0;
            foreach (var change in query)
            {
                var values = new double[(NUMBER_OF_FACTORS * 2)];
                // The day offset to baseDate sets the phase; evaluating these coefficients later
                // must measure offsets from the same origin for the harmonics to line up.
                var e = GetEpsilon(((change.Item1 - baseDate).Days), frequency);
                for (var j = 0; j < values.Length; j++)
                {
                    values[j] = GetFactor(e, j);
                }

                Xs[i++] = values;

                // Weekly fits what the linear rate leaves over; later stages fit what the previous
                // stage's per-day prediction leaves. For example, an actual -5 against a weekly
                // prediction of -4 gives a monthly target of -1.
                Ys.Add(frequency == Frequency.Weekly
                    ? (change.Item2 - LinearLevelChange)
                    : (change.Item2 - baseLevelChanges[change.Item1]));
            }

            var meanStdDev = Ys.MeanStandardDeviation();

            var ysArr = Ys.ToArray();
            // With intercept=true the returned array starts with the intercept, giving the five
            // coefficients GetPredictedChange expects. Any failure of the fit surfaces as
            // NotEnoughTonerHistoryException carrying the library's message.
            try
            {
                regression.AddRange(Fit.MultiDim(Xs, ysArr, true, DirectRegressionMethod.NormalEquations));
            }
            catch (Exception e)
            {
                throw new NotEnoughTonerHistoryException(e.Message);
            }
        }

        /// <summary>
        /// Walks every calendar day from the first to the last _tonerHistory date, recording a
        /// predicted change and a predicted absolute level for each. A non-combined stage adds its
        /// harmonics to the linear rate (weekly) or to the previous stage's change for that date.
        /// Combined mode sums the linear rate and the weekly, monthly and optionally yearly
        /// coefficients from the fields, ignoring frequency, coefficients and baseLevelChanges.
        /// Both output collections are cleared and refilled.
        /// </summary>
        private void GeneratePrediction(bool isCombined, bool includeYearly, Frequency frequency,
            IList<double> coefficients,
            Dictionary<DateTime, double> baseLevelChanges,
            List<Tuple<DateTime, double?>> levelPrediction,
            Dictionary<DateTime, double> levelChangePrediction)
        {
            var baseDate = _tonerHistory.Keys.First();
            var startDate = _tonerHistory.Keys.First();
            var endDate = _tonerHistory.Keys.Last();

            double? prevAbsLevel = 0;
            var iteration = 0;

            levelPrediction.Clear();
            levelChangePrediction.Clear();

            while (startDate <= endDate)
            {
                double predictedChange;

                if (!isCombined)
                {
                    predictedChange = frequency == Frequency.Weekly
                        ? LinearLevelChange
                        : baseLevelChanges[startDate];

                    predictedChange += GetPredictedChange((startDate - baseDate).Days, frequency, coefficients);
                }
                else
                {
                    predictedChange = LinearLevelChange +
                        GetPredictedChange((startDate - baseDate).Days, Frequency.Weekly, WeeklyRegression) +
                        GetPredictedChange((startDate - baseDate).Days, Frequency.Monthly, MonthlyRegression);

                    if (includeYearly)
                        predictedChange += GetPredictedChange((startDate - baseDate).Days, Frequency.Yearly, YearlyRegression);
                }

                // A real reading re-anchors the level on the first day, and whenever the reading
                // has risen by at least 50 since the previous one, as after a refill. The first
                // day is always a history key, so the list is never empty when the else branch
                // reads its last element.
                if (_tonerHistory.ContainsKey(startDate) &&
                    (iteration == 0 || _tonerHistory[startDate].Item2 - prevAbsLevel >= 50))
                {
                    levelPrediction.Add(new Tuple<DateTime, double?>(startDate, _tonerHistory[startDate].Item2));
                }
                else
                {
                    double? nextLevel = null;
                    // Once the running level is null or 0 it stays null until the next re-anchor.
                    // For example, 3 with a change of -5 clamps to 0, and the next day becomes
                    // null.
                    if (levelPrediction[levelPrediction.Count - 1].Item2 > 0)
                    {
                        nextLevel = levelPrediction[levelPrediction.Count - 1].Item2 + predictedChange;
                        nextLevel = nextLevel < 0 ? 0 : nextLevel;
                    }

                    levelPrediction.Add(new Tuple<DateTime, double?>(startDate, nextLevel));
                }

                levelChangePrediction.Add(startDate, predictedChange);

                // Tracks the last real reading rather than the predicted level, so the 50-point
                // refill test compares reading with reading.
                if (_tonerHistory.ContainsKey(startDate))
                    prevAbsLevel = _tonerHistory[startDate].Item2;

                startDate = startDate.AddDays(1);
                iteration++;
            }
        }

        /// <summary>
        /// Same daily walk as GeneratePrediction, but the dates and the anchoring readings come
        /// from AdjustedTonerHistory, whose values are used directly as levels.
        /// </summary>
        private void GeneratePrediction2(bool isCombined, bool includeYearly, Frequency frequency,
            IList<double> coefficients,
            Dictionary<DateTime, double> baseLevelChanges,
            List<Tuple<DateTime, double?>> levelPrediction,
            Dictionary<DateTime, double> levelChangePrediction)
        {
            var baseDate = AdjustedTonerHistory.Keys.First();
            var startDate = AdjustedTonerHistory.Keys.First();
            var endDate = AdjustedTonerHistory.Keys.Last();

            double? prevAbsLevel = 0;
            var iteration = 0;

            levelPrediction.Clear();
            levelChangePrediction.Clear();

            while (startDate <= endDate)
            {
                double predictedChange;

                if (!isCombined)
                {
                    predictedChange = frequency == Frequency.Weekly
                        ? LinearLevelChange
                        : baseLevelChanges[startDate];

                    predictedChange += GetPredictedChange((startDate - baseDate).Days, frequency, coefficients);
                }
                else
                {
                    predictedChange = LinearLevelChange +
                        GetPredictedChange((startDate - baseDate).Days, Frequency.Weekly, WeeklyRegression) +
                        GetPredictedChange((startDate - baseDate).Days, Frequency.Monthly, MonthlyRegression);

                    if (includeYearly)
                        predictedChange += GetPredictedChange((startDate - baseDate).Days, Frequency.Yearly, YearlyRegression);
                }

                if (AdjustedTonerHistory.ContainsKey(startDate) &&
                    (iteration == 0 || AdjustedTonerHistory[startDate] - prevAbsLevel >= 50))
                {
                    levelPrediction.Add(new Tuple<DateTime, double?>(startDate, AdjustedTonerHistory[startDate]));
                }
                else
                {
                    double? nextLevel = null;
                    if (levelPrediction[levelPrediction.Count - 1].Item2 > 0)
                    {
                        nextLevel = levelPrediction[levelPrediction.Count - 1].Item2 + predictedChange;
                        nextLevel = nextLevel < 0 ? 0 : nextLevel;
                    }

                    levelPrediction.Add(new Tuple<DateTime, double?>(startDate, nextLevel));
                }

                levelChangePrediction.Add(startDate, predictedChange);

                if (AdjustedTonerHistory.ContainsKey(startDate))
                    prevAbsLevel = AdjustedTonerHistory[startDate];

                startDate = startDate.AddDays(1);
                iteration++;
            }
        }

        /// <summary>
        /// Cyclic difference as if sampling had ended one month before the last reading;
        /// samplingEndDate there only decides whether the yearly term joins the forward projection.
        /// </summary>
        private int GetPredictionDifference()
        {
            return GetCyclicPredictionDifference(_tonerHistory.Keys.Last().AddMonths(-1));
        }

        /// <summary>
        /// Returns how many days the linear predicted series is ahead of or behind the last
        /// recorded reading. It uses the last predicted value that has a level. If that value
        /// equals the reading, the result is the date gap. If it ended lower, the result is the gap
        /// to the latest earlier predicted point still above a reading. If it ended higher, the
        /// result is the count of further linear days needed to come down to the reading.
        /// </summary>
        private int GetLinearPredictionDifference(DateTime samplingEndDate)
        {
            var firstDate = _tonerHistory.Keys.First();
            var lastDate = _tonerHistory.Keys.Last();

            var difference = 0;

            // get the last projected date which is reached on a day when no outlier was removed
            var predLevelChgLen = LinearPredictionLevelChanges.Count - 1;
            while (predLevelChgLen >= 0 && !LinearPredictionLevelChanges[predLevelChgLen].Item3.HasValue)
                predLevelChgLen--;

            var predTonerDate = LinearPredictionLevelChanges[predLevelChgLen].Item1;
            var predTonerLevel = LinearPredictionLevelChanges[predLevelChgLen].Item3.Value;

            var lastTonerLevel = _tonerHistory.Values.Last().Item2;
            var lastTonerDate = _tonerHistory.Keys.Last();
            // just need to update the difference from the last toner date in the toner history
            if (lastTonerLevel == predTonerLevel)
            {
                difference = (predTonerDate - lastTonerDate).Days;
            }
            // need to work backwards from the last level to find the corresponding date
            // in the toner history
            else if (predTonerLevel < lastTonerLevel)
            {
                var tonerHistList = _tonerHistory.Values.ToList();
                var tonerHistLen = tonerHistList.Count - 1;

                // The search starts from the last reading and looks back through the predicted
                // series for the latest point still above it, retrying with each earlier reading
                // if none is. If that point is dated four days before the last reading, the
                // difference is -4.
                var correspDate = predLevelChgLen - 1;
                do
                {
                    var correspLevel = tonerHistList[tonerHistLen].Item2;
                    for (correspDate = predLevelChgLen - 1; correspDate >= 0; correspDate--)
                    {
                        var predLevelChgLevel = LinearPredictionLevelChanges[correspDate].Item3;
                        if (predLevelChgLevel.HasValue && predLevelChgLevel > correspLevel)
                            break;
                    }

                    tonerHistLen--;
                } while (tonerHistLen >= 0 && correspDate < 0);

                var projectedTonerDate = LinearPredictionLevelChanges[correspDate].Item1;
                difference = (projectedTonerDate - lastTonerDate).Days;
            }
            // need to project further.
            else if (predTonerLevel > lastTonerLevel)
            {
                // Adds the linear rate one day at a time until the predicted level falls to the
                // reading; this needs a negative rate to end. For example, predicted 60, reading
                // 50 and rate -4 give 56, 52, 48 and a difference of 3 days.
                var lastTonerDateProjected = lastTonerDate;

                while (predTonerLevel > lastTonerLevel)
                {
                    lastTonerDateProjected = lastTonerDateProjected.AddDays(1.0);
                    var change = LinearLevelChange;

                    predTonerLevel += change;
                }

                difference = (lastTonerDateProjected - lastTonerDate).Days;
            }
            return difference;
        }

        /// <summary>
        /// Same three-way comparison as GetLinearPredictionDifference, but over
        /// CombinedPredictionLevel, which must already be generated. A positive result means the
        /// combined curve reaches the last recorded level later than it was actually reached; a
        /// negative result means earlier.
        /// </summary>
        private int GetCyclicPredictionDifference(DateTime samplingEndDate)
        {
            var firstDate = _tonerHistory.Keys.First();
            var lastDate = _tonerHistory.Keys.Last();

            // Uses the same span test as the yearly fit in GetReplacementDatePrediction, so the
            // projection adds the yearly term only when that stage was fitted.
            var doYearly = (samplingEndDate - firstDate).Days >= _rate[Frequency.Yearly];

            var difference = 0;

            // get the last projected date which is reached on a day when no outlier was removed
            var predLevelChgLen = CombinedPredictionLevel.Count - 1;
            while (predLevelChgLen >= 0 && !CombinedPredictionLevel[predLevelChgLen].Item2.HasValue)
                predLevelChgLen--;

            var predTonerDate = CombinedPredictionLevel[predLevelChgLen].Item1;
            var predTonerLevel = CombinedPredictionLevel[predLevelChgLen].Item2.Value;

            var lastTonerLevel = _tonerHistory.Values.Last().Item2;
            var lastTonerDate = _tonerHistory.Keys.Last();
            // just need to update the difference from the last toner date in the toner history
            if (lastTonerLevel == predTonerLevel)
            {
                difference = (predTonerDate - lastTonerDate).Days;
            }
            // need to work backwards from the last level to find the corresponding date
            // in the toner history
            else if (predTonerLevel < lastTonerLevel)
            {
                var tonerHistList = _tonerHistory.Values.ToList();
                var tonerHistLen = tonerHistList.Count - 1;

                var correspDate = predLevelChgLen - 1;
                do
                {
                    var correspLevel = tonerHistList[tonerHistLen].Item2;
                    for (correspDate = predLevelChgLen - 1; correspDate >= 0; correspDate--)
                    {
                        var predLevelChgLevel = CombinedPredictionLevel[correspDate].Item2;
                        if (predLevelChgLevel.HasValue && predLevelChgLevel > correspLevel)
                            break;
                    }

                    tonerHistLen--;
                } while (tonerHistLen >= 0 && correspDate < 0);

                var projectedTonerDate = CombinedPredictionLevel[correspDate].Item1;
                difference = (projectedTonerDate - lastTonerDate).Days;
            }
            // need to project further.
            else if (predTonerLevel > lastTonerLevel)
            {
                var lastTonerDateProjected = lastTonerDate;

                while (predTonerLevel > lastTonerLevel)
                {
                    lastTonerDateProjected = lastTonerDateProjected.AddDays(1.0);
                    // Forward steps use the same sum as the combined series, with day offsets
                    // measured from the first history date.
                    var change = LinearLevelChange +
                        GetPredictedChange((lastTonerDateProjected - firstDate).Days, Frequency.Weekly, WeeklyRegression) +
                        GetPredictedChange((lastTonerDateProjected - firstDate).Days, Frequency.Monthly, MonthlyRegression);

                    if (doYearly)
                        change += GetPredictedChange((lastTonerDateProjected - firstDate).Days, Frequency.Yearly, YearlyRegression);

                    predTonerLevel += change;
                }

                difference = (lastTonerDateProjected - lastTonerDate).Days;
            }

            return difference;
        }


        /// <summary>
        /// Backtests the model. After cleaning and validating the inputs it finds cartridge
        /// replacements, then for each replacement from the third on it refits on data sampled up
        /// to that date. It then measures by how many days the prediction misses the readings up to
        /// the next replacement, or up to the last date. Each round returns (day difference or
        /// error message, mean cycle length, difference divided by that length to two decimals).
        /// details maps each date to simulated values in slots 0 and 1, the adjusted reading in
        /// slot 2 and round i's predicted level in slot i+3.
        /// </summary>
        public List<Tuple<string, string, string>> GetConfidenceLevels(
            IEnumerable<Tuple<DateTime, ushort>> tonerHistory,
            IEnumerable<Tuple<DateTime, uint>> counterHistory,
            out Dictionary<DateTime, double?[]> details)
        {
            RemoveInvalidOrDuplicateTonerEntries(tonerHistory);
            RemoveInvalidOrDuplicateCounterEntries(counterHistory);
            ValidateInputs();

            var firstDate = _tonerHistory.Keys.First();

            var toneLevel = _tonerHistory.Values.First().Item2;
            ushort totalCartridgeReplaced = 0;

            var cartridgeReplaceDates = new List<DateTime>();
            // A rise of more than 50 between consecutive readings counts as a refill, and the day
            // before it is taken as the replacement date. For example, readings of 12 and then 95
            // on the 10th mark the 9th.
            foreach (var toner in _tonerHistory)
            {
                if (toner.Value.Item2 - toneLevel > 50)
                {
                    var date = toner.Key;
                    cartridgeReplaceDates.Add(date.AddDays(-1));
                    totalCartridgeReplaced++;
                }
                toneLevel = toner.Value.Item2;
            }

            // Rounds begin at the third replacement, so fewer than three leaves no round to run.
            if (totalCartridgeReplaced < 3)
                throw new NotEnoughTonerReplacementException(string.Format("There is not enough toner replacement for analysis. At least {0} toner replacements are needed; only {1} toner replacement(s) were identified.", 3, totalCartridgeReplaced));

            // adding datapoints
            var datapointDates = new List<Tuple<DateTime, int>>();
            var datapoints = new List<int>();
            // Cycle lengths are counted inclusively, the first from the start of history and the
            // rest between replacements. From the third replacement on, each replacement is paired
            // with the rounded mean so far, and the last history date is appended with the overall
            // mean. For example, replacements on days 40, 90 and 150 give lengths 41, 51 and 61
            // and entries (day 150, 51) and (last date, 51).
            for (var i = 0; i < cartridgeReplaceDates.Count; i++)
            {
                if (i == 0)
                    datapoints.Add((cartridgeReplaceDates[i] - _tonerHistory.Keys.First()).Days + 1);
                else
                    datapoints.Add((cartridgeReplaceDates[i] - cartridgeReplaceDates[i - 1]).Days + 1);

                if (i >= 2)
                    datapointDates.Add(new Tuple<DateTime, int>(cartridgeReplaceDates[i],
                        Convert.ToInt32(Math.Round(datapoints.Average(), 0))));
            }
            datapointDates.Add(new Tuple<DateTime, int>(_tonerHistory.Keys.Last(),
                        Convert.ToInt32(Math.Round(datapoints.Average(), 0))));

            // The full history is kept aside because each round overwrites _tonerHistory with a
            // prefix of it. The final prefix ends at the last date, so afterwards _tonerHistory
            // again holds every entry. The bypass flag stays raised for all rounds and is lowered
            // after them.
            var tempHist = new SortedDictionary<DateTime, Tuple<DateTime, ushort>>(_tonerHistory);
            BypassMinimumTonerReplacementCheck = true;
            var consecutivePred = new List<Tuple<string, string, string>>();

            details = new Dictionary<DateTime, double?[]>();
            details.Clear();

            for (var i = 0; i < datapointDates.Count - 1; i++)
            {
                _tonerHistory.Clear();

                // diff stays 0, so dates are copied unshifted and the -diff adjustments below
                // leave them unchanged.
                var diff = 0;
                foreach (var toner in tempHist)
                {
                    // Round i keeps readings up to the next datapoint date, so the history runs
                    // past the sampling end used for fitting.
                    if (toner.Key <= datapointDates[i + 1].Item1)
                    {
                        _tonerHistory.Add(toner.Key.AddDays(diff),
                            new Tuple<DateTime, ushort>(toner.Value.Item1.AddDays(diff), toner.Value.Item2));
                    }
                }

                // Mean cycle length at this round's start; the ratio divides the day difference by
                // it, so -5 over 51 gives -0.1.
                var addedDays = datapointDates[i].Item2;
                var calcRate = "";
                
                string predStr;
                try
                {
                    PreProcess();
                    // The regressions see data only up to this replacement date, while the
                    // predicted series runs on to the end of the truncated history.
                    var currentSamplingEndDate = datapointDates[i].Item1;
                    
                    /* Prediction */
                    var currentPrediction = GetReplacementDatePrediction(currentSamplingEndDate);
                    var difference = UsedLinear
                        ? GetLinearPredictionDifference(currentSamplingEndDate)
                        : GetCyclicPredictionDifference(currentSamplingEndDate);

                    predStr = difference.ToString();

                    // Slots 0 to 2 are overwritten each round with the latest values for a date.
                    // Slot i+3 keeps this round's predicted level, taken from the series whose
                    // date was returned. Count+2 slots leave room for the last round's index.
                    foreach (var simLevel in SimulatedLevelChanges)
                    {
                        var adjDate = simLevel.Item1.AddDays(-diff);
                        if (!details.ContainsKey(adjDate))
                            details.Add(adjDate, new double?[datapointDates.Count + 2]);

                        details[adjDate][0] = simLevel.Item2 == null ? (double?)null : simLevel.Item2.Value;
                        details[adjDate][1] = simLevel.Item3;
                        if (AdjustedTonerHistory.ContainsKey(adjDate))
                            details[adjDate][2] = AdjustedTonerHistory[adjDate];
                    }

                    if (UsedLinear)
                    {
                        foreach (var linLevelChg in LinearPredictionLevelChanges)
                        {
                            var adjDate = linLevelChg.Item1.AddDays(-diff);
                            if (!details.ContainsKey(adjDate))
                                details.Add(adjDate, new double?[datapointDates.Count + 2]);

                            details[adjDate][i + 3] = linLevelChg.Item3;
                        }
                    }
                    else
                    {
                        foreach (var combLevel in CombinedPredictionLevel)
                        {
                            var adjDate = combLevel.Item1.AddDays(-diff);
                            if (!details.ContainsKey(adjDate))
                                details.Add(adjDate, new double?[datapointDates.Count + 2]);

                            details[adjDate][i + 3] = combLevel.Item2 == null ? (double?)null : combLevel.Item2.Value;
                        }
                    }

                    // Reached only on success; a failed round keeps an empty ratio and reports the
                    // exception message in place of the difference.
                    calcRate = Math.Round(difference / (double)addedDays, 2).ToString();
                }
                catch (Exception e)
                {
                    predStr = e.Message;
                }

                consecutivePred.Add(new Tuple<string, string, string>(predStr, addedDays.ToString(), calcRate));
            }
            BypassMinimumTonerReplacementCheck = false;

            return consecutivePred;
        }

        /// <summary>
        /// Runs the full pipeline for history sampled up to samplingEndDate. It builds the
        /// simulated daily changes, then the linear prediction, stored in the Linear* properties
        /// with remaining days counted from today. Next come the weekly, monthly and optional
        /// yearly stages, each fitted against the previous stage's per-day changes, and finally the
        /// combined series. It returns the projected run-out date with confidence bounds from
        /// GetAdjustedConfidenceLevel.
        /// </summary>
        private Tuple<DateTime, int, int> GetReplacementDatePrediction(DateTime samplingEndDate)
        {
            var firstDate = _tonerHistory.Keys.First();
            var lastDate = _tonerHistory.Keys.Last();

            //finds the levels for each of the missing days
            var simLevelChg = GetSimulatedLevelChanges(firstDate, samplingEndDate);

            //linear prediction
            var linearPred = GetLinearReplacementDatePrediction(simLevelChg);
            this.LinearPredictionRemainingDays = (linearPred.Item1 - DateTime.Now.Date).Days;
            this.LinearPredictionReplacementDate = linearPred.Item1;
            this.LinearPredictionLowerConfidenceLevel = linearPred.Item2;
            this.LinearPredictionUpperConfidenceLevel = linearPred.Item3;

            //Weekly Regression
            RunRegression(simLevelChg, null, firstDate, Frequency.Weekly, WeeklyRegression);

            //Weekly Predicted Level
            GeneratePrediction2(false, false, Frequency.Weekly, WeeklyRegression, null, WeeklyPredictionLevel, WeeklyPredictionLevelChange);
            
            //Monthly Regression
            RunRegression(simLevelChg, WeeklyPredictionLevelChange, firstDate, Frequency.Monthly, MonthlyRegression);

            //Monthly Predicted Level
            GeneratePrediction2(false, false, Frequency.Monthly, MonthlyRegression, WeeklyPredictionLevelChange, MonthlyPredictionLevel, MonthlyPredictionLevelChange);
            
            bool doYearly = false;
            // Days is an integer compared against 365.25, so at least 366 whole days of sampling
            // are needed for a yearly stage.
            if ((samplingEndDate - firstDate).Days >= _rate[Frequency.Yearly])
            {
                //Yearly Regression
                RunRegression(simLevelChg, MonthlyPredictionLevelChange, firstDate, Frequency.Yearly, YearlyRegression);
                //Yearly Predicted Level
                GeneratePrediction2(false, false, Frequency.Yearly, YearlyRegression, MonthlyPredictionLevelChange, YearlyPredictionLevel, YearlyPredictionLevelChange);
                doYearly = true;
            }

            // In combined mode the frequency, coefficient and base-change arguments are ignored,
            // and the stage fields just filled are read instead.
            GeneratePrediction2(true, doYearly, Frequency.Yearly, null, null, CombinedPredictionLevel, CombinedPredictionLevelChange);

            // Projection starts from the last recorded reading, not samplingEndDate, adding the
            // combined daily change until the level is at or below zero. A level of 10 with
            // changes of -3 gives 7, 4, 1, -2 and a date four days later; a last reading of 0
            // returns the last date itself.
            var projectedDate = lastDate;
            double previousAbsoluteTonerLevel = _tonerHistory.ToList().Last().Value.Item2;
            while (previousAbsoluteTonerLevel > 0)  //look-ahead until the toner is predicted to run out
            {
                projectedDate = projectedDate.AddDays(1);
                var change = LinearLevelChange;
                change += GetPredictedChange((projectedDate - firstDate).Days, Frequency.Weekly, WeeklyRegression);
                change += GetPredictedChange((projectedDate - firstDate).Days, Frequency.Monthly, MonthlyRegression);
                if (doYearly)
                {
                    change += GetPredictedChange((projectedDate - firstDate).Days, Frequency.Yearly, YearlyRegression);
                }

                previousAbsoluteTonerLevel += change;
            }

            var confInt = GetAdjustedConfidenceLevel();
            Tuple<DateTime, int, int> result = new Tuple<DateTime, int, int>(projectedDate, confInt.Item1, confInt.Item2);

            // Passing the same sampling end keeps the yearly term in this comparison consistent
            // with the fit above.
            var diffCount = GetCyclicPredictionDifference(samplingEndDate);
            // When the cyclic curve misses the history by more than 100 days either way, the
            // linear date is returned, keeping the cyclic confidence bounds. UsedLinear records
            // which date was returned.
            UsedLinear = false;
            if (diffCount > FALLBACK_THRESHOLD || diffCount < FALLBACK_THRESHOLD * -1)
            {
                result = new Tuple<DateTime, int, int>(LinearPredictionReplacementDate, confInt.Item1, confInt.Item2);
                UsedLinear = true;
            }

            return result;
        }

        /// <summary>
        /// Uses all history, since sampling ends at the last recorded date.
        /// </summary>
        protected override Tuple<DateTime, int, int> GetReplacementDatePrediction()
        {
            return GetReplacementDatePrediction(_tonerHistory.Keys.Last());
        }

        /// <summary>
        /// Inputs are cleaned and validated before PreProcess, and the prediction goes through
        /// CheckPrediction before it is returned; exceptions from any of these steps reach the
        /// caller.
        /// </summary>
        public override Tuple<DateTime, int, int> Calculate(
            IEnumerable<Tuple<DateTime, ushort>> tonerHistory,
            IEnumerable<Tuple<DateTime, uint>> counterHistory)
        {
            RemoveInvalidOrDuplicateTonerEntries(tonerHistory);
            RemoveInvalidOrDuplicateCounterEntries(counterHistory);
            ValidateInputs();

            PreProcess();
            var retVal = GetReplacementDatePrediction();
            CheckPrediction(retVal);

            return retVal;
        }
    }
}
