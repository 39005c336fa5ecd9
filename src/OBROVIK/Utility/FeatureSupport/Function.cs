/*
 * Operations whose availability is gated by feature configuration. Every member carries exactly
 * one RequiresFeature attribute naming the feature it needs, plus RequiresFeatureSet attributes
 * for both the Advanced and the Essential feature set. The feature-set requirement is therefore
 * the same for all members.
 */
using FeatureSupport.Internal;

namespace OBROVIK.Utility.FeatureSupport
{
    public enum Function
    {
        /// <summary>
        /// No member has an explicit value, so numbering follows declaration order from 0.
        /// Inserting or reordering members changes the numbers of every member after that point.
        /// </summary>
        [RequiresFeature(Feature.SystemGeneral)]
        [RequiresFeatureSet(DomainModel.FeatureSupport.FeatureSet.Advanced)]
        [RequiresFeatureSet(DomainModel.FeatureSupport.FeatureSet.Essential)]
        ChangeDatabaseConnection,

        [RequiresFeature(Feature.KNAMigration)]
        [RequiresFeatureSet(DomainModel.FeatureSupport.FeatureSet.Advanced)]
        [RequiresFeatureSet(DomainModel.FeatureSupport.FeatureSet.Essential)]
        MigrateFromKNA,

        /// <summary>
        /// CreateScheduledTask and CreateTriggeredTask both name Feature.TaskManagement, so that
        /// one feature gates both.
        /// </summary>
        [RequiresFeature(Feature.TaskManagement)]
        [RequiresFeatureSet(DomainModel.FeatureSupport.FeatureSet.Advanced)]
        [RequiresFeatureSet(DomainModel.FeatureSupport.FeatureSet.Essential)]
        CreateScheduledTask,

        [RequiresFeature(Feature.TaskManagement)]
        [RequiresFeatureSet(DomainModel.FeatureSupport.FeatureSet.Advanced)]
        [RequiresFeatureSet(DomainModel.FeatureSupport.FeatureSet.Essential)]
        CreateTriggeredTask,

        [RequiresFeature(Feature.Users)]
        [RequiresFeatureSet(DomainModel.FeatureSupport.FeatureSet.Advanced)]
        [RequiresFeatureSet(DomainModel.FeatureSupport.FeatureSet.Essential)]
        AddAndDeleteObrovikUsers,

        [RequiresFeature(Feature.Discovery)]
        [RequiresFeatureSet(DomainModel.FeatureSupport.FeatureSet.Advanced)]
        [RequiresFeatureSet(DomainModel.FeatureSupport.FeatureSet.Essential)]
        ScheduleAutomaticDiscovery,

        [RequiresFeature(Feature.Reports)]
        [RequiresFeatureSet(DomainModel.FeatureSupport.FeatureSet.Advanced)]
        [RequiresFeatureSet(DomainModel.FeatureSupport.FeatureSet.Essential)]
        AddAndEditReportTemplate,
    }
}
