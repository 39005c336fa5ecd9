/*
 * Collapses the fine-grained OperationType values recorded for permit actions into the coarser
 * TaskType that groups them, through one extension method holding a single switch. Several
 * operations, such as the save, submit and review steps of one workflow, share one task type,
 * while others map one-to-one. Any operation not listed yields null rather than a default task
 * type, so callers must check for null before using the result. The method reads no shared state
 * and needs no call order.
 */
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;

namespace OBROVIK.DataAccess.Data.Data.Permit
{
    /// <summary>
    /// 操作类型扩展方法
    /// 方便使用
    /// </summary>
    internal static class TaskTypeExtensions
    {
        /// <summary>
        /// Returns a nullable TaskType so that operations outside every grouped workflow can report
        /// no task; for example OperationType.SubmitProject1 gives TaskType.AdvVariation, while an
        /// unlisted value gives null.
        /// </summary>
        public static TaskType? ToTaskType(this OperationType operationType)
        {
            // Each case group ends in its own return, so a new OperationType must be placed in
            // exactly one group; C# rejects the same value listed twice in one switch.
            switch (operationType)
            {
                //首次报批、创建建设项目（项目建议书内容）、创建建设项目（可研报告内容）
                case OperationType.FistApply:
                // Saving, updating and submitting a project count as the same task as the first
                // application, so all of them land on AdvVariation.
                case OperationType.SaveProject:
                case OperationType.UpdateProject:
                case OperationType.SubmitProject:
                case OperationType.SubmitProject1:
                case OperationType.SubmitProject2:
                    return TaskType.AdvVariation;
                //规划选址报批
                case OperationType.SubmitBuildLocation:
                case OperationType.SubmitBuildLocation1:
                    return TaskType.SubmitBuildLocation;
                //取水许可审查报批
                case OperationType.PumpApprovalNew:
                    return TaskType.PumpApprovalNew;
                //取水许可首次申请报批
                case OperationType.PumpApprovalInitial:
                    return TaskType.PumpApprovalInitial;
                //取水许可延续申请报批
                case OperationType.PumpApprovalContinue:
                    return TaskType.PumpApprovalContinue;
                //用水户、取水工程信息完善
                case OperationType.PumpApprovalApplyEnterprise:
                case OperationType.PumpApprovalApplyPumpingStation:
                case OperationType.PumpApprovalApplyDrainpoint:
                case OperationType.PumpApprovalApplyPumpsite:
                case OperationType.PumpApprovalApplyReservoirPump:
                case OperationType.PumpApprovalApplyWaterSourceType:
                    // The first-time completion operations for enterprise and intake details map
                    // to PumpApprovalApplyEnterprise. They stay apart from the renewal group below
                    // even though both groups carry the same description.
                    return TaskType.PumpApprovalApplyEnterprise;
                //用水户、取水工程信息完善
                case OperationType.PumpApprovalApplyRenewalEnterpris:
                // The plain and Save variants of each renewal operation map to the same task type.
                // For instance, PumpApprovalApplyRenewalDrainpointSave and
                // PumpApprovalApplyRenewalDrainpoint both give PumpApprovalApplyRenewalEnterpris.
                case OperationType.PumpApprovalApplyRenewalEnterprisSave:
                case OperationType.PumpApprovalApplyRenewalPumpingStation:
                case OperationType.PumpApprovalApplyRenewalPumpingStationSave:
                case OperationType.PumpApprovalApplyRenewalDrainpoint:
                case OperationType.PumpApprovalApplyRenewalDrainpointSave:
                case OperationType.PumpApprovalApplyRenewalPumpsite:
                case OperationType.PumpApprovalApplyRenewalPumpsiteSave:
                case OperationType.PumpApprovalApplyRenewalReservoirPumpSave:
                case OperationType.PumpApprovalApplyRenewalReservoirPump:
                case OperationType.PumpApprovalApplyRenewalWaterSourceType:
                case OperationType.PumpApprovalApplyRenewalCoreMateria:
                case OperationType.PumpApprovalApplyRenewalCoreMateriaSave:
                    return TaskType.PumpApprovalApplyRenewalEnterpris;
                //许可变更
                case OperationType.PumpApprovalChange:
                case OperationType.PumpApprovalChangeSave:
                    return TaskType.PumpApprovalChange;
                //缴纳管理（新增申请费缴费信息）
                case OperationType.SavePayFeeInfo:
                //缴纳管理（修改申请费缴费信息）
                case OperationType.EditPayFeeInfo:
                // Deleting and submitting fee information join adding and editing it under
                // PayFeeManage, together with the special-payment operations from the other
                // workflows listed below.
                case OperationType.DeletePayFeeInfo:
                case OperationType.SubmitPayFeeInfo:
                //取水工程措施竣工验收（条件验收） 特殊缴费
                case OperationType.PumpCompletionManageSpecialPayFeeInfo:
                //项目建议书 特殊缴费新增缴费方式线下支付
                case OperationType.ProjectSpecialPayFeeInfo:
                //规划选址 特殊缴费新增缴费方式：线下支付
                case OperationType.LocationPlanSpecialPayFeeInfo:
                //行政审批 特殊缴费新增缴费方式：线下支付
                case OperationType.PumpSpecialPayFeeInfo:
                //取水许可用水户及取水工程完善 特殊缴费新增缴费方式：线下支付
                case OperationType.DrivingWaterlInfoSpecialPayFeeInfo:
                //特殊缴费
                case OperationType.SpecialPayFeeInfo:
                //特殊缴费首次申请缴费状态更改为缴费通知书生成
                case OperationType.SpecialFistApply:
                // AccManageSpecialPayFeeInfo goes to PayFeeManage, whereas the plain AccManage
                // operation further down has its own AccManage task type.
                case OperationType.AccManageSpecialPayFeeInfo:
                    return TaskType.PayFeeManage;
                //取水工程措施竣工验收（条件验收）
                case OperationType.PumpCompletionManage:
                case OperationType.PumpCompletionManageSave:
                case OperationType.PumpCompletionReport:
                case OperationType.PumpCompletionReportSave:
                case OperationType.PumpCompletionReportSubmit:
                    return TaskType.PumpCompletionManage;
                //水源地核准审查（保护区划分方案意见路径）
                case OperationType.RequestDivideProtectedWaterArea:
                case OperationType.RequestDivideProtectedWaterAreaSave:
                    return TaskType.RequestDivideProtectedWaterArea;
                //边界范围认定 新增团队
                case OperationType.InsertGroup:
                // Every step of the boundary workflow, from forming the team through refusing the
                // work plan to reviewing the report, resolves to the single BoundaryAudit task
                // type.
                case OperationType.SubmitBoundaryMember:
                //提交工作方案
                case OperationType.SubmitBoundaryRange:
                //审核工作方案
                case OperationType.ReviewBoundaryRange:
                //开始现场踏勘
                case OperationType.StartSite:
                //结束现场踏勘
                case OperationType.EndSite:
                //提交边界认定报告
                case OperationType.ResolutionBoundaryReport:
                //回退工作方案
                case OperationType.RefuseWorkPlan:
                //审核边界认定报告
                case OperationType.ReviewBoundaryReport:
                    return TaskType.BoundaryAudit;
                //取水工程措施竣工验收报批
                case OperationType.AccManage:
                    return TaskType.AccManage;
                //非税收入票据办理提醒
                case OperationType.AddReceiptHandling:
                    return TaskType.ReceiptHandlingReminder;
                //受理付费
                case OperationType.AddAdmissiblePayFeeInfo:
                    return TaskType.AdmissiblePaymentInfo;
                //用户注销申请
                case OperationType.UserCancellationApplication:
                    return TaskType.UserCancellationApplication;
                //考核自动生成
                case OperationType.GenerateAssessmentResults:
                // The generate, submit, review, confirm and publish steps of assessment results
                // all share AssessmentResults.
                case OperationType.SubmitAssessmentResults:
                case OperationType.ReviewAssessmentResults:
                case OperationType.ConfirmAssessmentResults:
                case OperationType.PublishAssessmentResults:
                    return TaskType.AssessmentResults;
                //新增预占打包数据
                case OperationType.AddOccupation:
                case OperationType.EditOccupation:
                case OperationType.SubmitOccupation:
                case OperationType.ReviewOccupation:
                case OperationType.ReleaseOccupation:
                case OperationType.DeleteOccupation:
                    // Releasing and deleting an occupation are grouped with adding it, so all six
                    // occupation operations give AddOccupationPackage.
                    return TaskType.AddOccupationPackage;
                //新增挂起、挂起申请及审核
                case OperationType.AddHangUp:
                case OperationType.SubmitAudit:
                case OperationType.SubmitAudit1:
                case OperationType.SubmitAudit2:
                // The BuScheme operations and their two back outcomes are grouped with hang-up
                // handling rather than given a task type of their own.
                case OperationType.BuScheme:
                case OperationType.BuSchemeOkBack:
                case OperationType.BuSchemeNotBack:
                    return TaskType.HangUpHandle;
                // Any OperationType not matched above, including a numeric value cast to
                // OperationType that names no member, falls here and yields no task type.
                default:
                    return null;
            }
        }
    }
}
