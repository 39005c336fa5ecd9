/*
 * Covers IoC lookups, encryption round trips, cron expressions from named schedule models,
 * scheduler shutdown and interrupt, and toner replacement prediction. The two scheduler tests run
 * WaitingJob and share its static Runs dictionary, each under its own job name. Each of them
 * schedules the job, starts the manager, waits until the job records its name, and only then shuts
 * down or interrupts.
 */
using System.Collections;
using System.Collections.Concurrent;
using Microsoft.Extensions.DependencyInjection;
using OBROVIK.Analytics.TonerPrediction.Toner;
using OBROVIK.Main.Bootstrapper;
using OBROVIK.Utility.Common.Security;
using OBROVIK.Utility.Ioc;
using OBROVIK.Utility.Scheduler.Environment;
using OBROVIK.Utility.Scheduler.Quartz;
using OBROVIK.Utility.Scheduler.Quartz.Helpers;
using Quartz;
using Xunit;

namespace OBROVIK.Tests;

public class CoreTests {
    [Fact]
    public void IoC_resolves_registered_services_and_refuses_missing_ones() {
        // The value is discarded; only the access itself is needed before IoC is asked below.
        _ = TestHost.Database;

        Assert.Equal("a", IoC.Instance().Get<IList<string>>()![0]);
        // An unregistered service gives null from Get but makes GetRequiredService throw.
        Assert.Null(IoC.Instance().Get<IDisposable>());
        Assert.Throws<InvalidOperationException>(() => IoC.Instance().GetRequiredService<IDisposable>());
    }

    [Fact]
    public void Encryption_round_trips_and_leaves_plain_text_alone() {
        var secret = EncryptWithRijndaelAlgorithm.Encrypt("masterkey");

        Assert.NotEqual("masterkey", secret);
        Assert.True(EncryptWithRijndaelAlgorithm.IsEncrypted(secret));
        Assert.Equal("masterkey", EncryptWithRijndaelAlgorithm.Decrypt(secret));
        // A text that is not encrypted comes back from Decrypt unchanged.
        Assert.Equal("plain", EncryptWithRijndaelAlgorithm.Decrypt("plain"));
    }

    [Fact]
    public void Cron_models_are_found_by_name_and_give_quartz_expressions() {
        var factory = new CronScheduleFactory(new TypeResolver());

        // Quartz fields are seconds, minutes, hours, day of month, month and day of week, with
        // Sunday as 1. So Monday at 6:30 gives 0, 30, 6, "?" (no day of month), "*" (every month)
        // and 2.
        Assert.Equal("0 30 6 ? * 2", factory.GetCronSchedule("Weekly", 6, 30, DayOfWeek.Monday, null).ToCronString());
        Assert.Equal("0 15 22 ? * *", factory.GetCronSchedule("Daily", 22, 15, null).ToCronString());
        // An unknown model name such as "Hourly" is expected to throw.
        Assert.ThrowsAny<Exception>(() => factory.GetCronSchedule("Hourly", 1, 2, null));
    }

    [Fact]
    public void Shutting_down_a_scheduler_returns_once_its_running_job_has_finished() {
        var manager = new SchedulerManager(ClusteredSchedulerType.ReportScheduler, TestHost.Database.GetConnectionString(), new Configuration().Profile.quartz.ToNameValueCollection());
        manager.ScheduleJob<WaitingJob>("shutdown", new Hashtable());
        manager.Start();
        // Polls every 100 ms, up to 300 times (about 30 seconds), until the job has started, so
        // that Shutdown meets a running job.
        for (var i = 0; i < 300 && !WaitingJob.Runs.ContainsKey("shutdown"); i++) {
            Thread.Sleep(100);
        }

        manager.Shutdown();

        // False means the two-second wait ran to its end, so Shutdown waited for the job instead
        // of cancelling it.
        Assert.False(WaitingJob.Runs["shutdown"]);
    }

    [Fact]
    public void Interrupting_a_running_job_by_its_name_cancels_it() {
        var manager = new SchedulerManager(ClusteredSchedulerType.AuditLogscheduler, TestHost.Database.GetConnectionString(), new Configuration().Profile.quartz.ToNameValueCollection());
        manager.ScheduleJob<WaitingJob>("interrupt", new Hashtable());
        manager.Start();
        for (var i = 0; i < 300 && !WaitingJob.Runs.ContainsKey("interrupt"); i++) {
            Thread.Sleep(100);
        }

        manager.Interrupt("interrupt");
        // Gives the cancelled job time to record true before the check.
        Thread.Sleep(500);

        Assert.True(WaitingJob.Runs["interrupt"]);
        manager.Shutdown();
    }

    [Fact]
    public void Toner_prediction_lies_after_the_last_reading_of_a_falling_level() {
        var start = DateTime.Now.Date.AddDays(-119);
        var toner = new List<Tuple<DateTime, ushort>>();
        var counter = new List<Tuple<DateTime, uint>>();
        for (var day = 0; day < 120; day++) {
            // Toner falls by day*90/120 in integer steps, from 100 on day 0 to 100-89=11 on day
            // 119. The counter rises by 50 pages a day.
            toner.Add(Tuple.Create(start.AddDays(day), (ushort)(100 - (day * 90 / 120))));
            counter.Add(Tuple.Create(start.AddDays(day), (uint)(1000 + day * 50)));
        }

        var prediction = new TonerReplacementCyclicPredictionModel().Calculate(toner, counter);

        // The predicted date must fall between today and 60 days ahead.
        Assert.True(prediction.Item1 >= DateTime.Now.Date && prediction.Item1 < DateTime.Now.Date.AddDays(60));
    }

    [Fact]
    public void Toner_prediction_survives_a_cartridge_replaced_when_empty() {
        // Empty on day 60, a full cartridge on day 61 with no page printed in between.
        var start = DateTime.Now.Date.AddDays(-119);
        var toner = new List<Tuple<DateTime, ushort>>();
        var counter = new List<Tuple<DateTime, uint>>();
        for (var day = 0; day < 120; day++) {
            // The level reads 0 on day 60 and 100 on day 61, then drops one point every two days,
            // to 71 on day 119. The counter is 4000 on both day 60 and day 61.
            toner.Add(Tuple.Create(start.AddDays(day), (ushort)(day <= 60 ? 60 - day : 100 - (day - 61) / 2)));
            counter.Add(Tuple.Create(start.AddDays(day), (uint)(1000 + (day <= 60 ? day : day - 1) * 50)));
        }

        var prediction = new TonerReplacementCyclicPredictionModel().Calculate(toner, counter);

        Assert.True(prediction.Item1 >= DateTime.Now.Date);
    }

    [Fact]
    public void Toner_prediction_refuses_an_empty_history() {
        var model = new TonerReplacementCyclicPredictionModel();
        Assert.Throws<NotEnoughTonerHistoryException>(() => model.Calculate(new List<Tuple<DateTime, ushort>>(), null));
        // An empty history and a null one are both refused.
        Assert.Throws<NotEnoughTonerHistoryException>(() => model.Calculate(null, null));
    }
}

/// <summary>
/// A job that waits two seconds, or less when it is interrupted; by its name, null while it waits, then whether it
/// was interrupted.
/// </summary>
public class WaitingJob : IJob {
    /// <summary>
    /// Shared by all tests, so each test runs the job under a name of its own.
    /// </summary>
    public static readonly ConcurrentDictionary<string, bool?> Runs = new();

    public async Task Execute(IJobExecutionContext context) {
        var name = context.JobDetail.Key.Name;
        Runs[name] = null;
        try {
            // The job's CancellationToken is cancelled on interrupt, which makes the delay throw
            // OperationCanceledException.
            await Task.Delay(2000, context.CancellationToken);
            Runs[name] = false;
        } catch (OperationCanceledException) {
            Runs[name] = true;
        }
    }
}
