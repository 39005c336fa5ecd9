/*
 * Turns an action into a 400 Bad Request when its task trigger is Trigerred and the
 * CreateTriggeredTask function is disabled. The accessor type given to the constructor goes to the
 * base class, which pulls a TaskTrigger out of the action context. ExpectedPropertyType declares
 * that type.
 */
using System;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Filters;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.FeatureSupport.AccessAttribute.Abstract;

namespace OBROVIK.Utility.FeatureSupport.AccessAttribute;

/// <summary>
/// Only requests whose trigger is Trigerred are checked; any other trigger passes
/// through.
/// </summary>
public class CreateTriggeredTaskAccessAttribute : ValueDependentFunctionAccessAttribute
{
	protected override Type ExpectedPropertyType => typeof(TaskTrigger);

	public CreateTriggeredTaskAccessAttribute(Type schedulePropertyAccessor)
		: base(schedulePropertyAccessor)
	{
	}

	public override void OnActionExecuting(ActionExecutingContext context)
	{
		// The && short-circuits, so function state is queried only for triggered tasks. When the
		// check passes, context.Result stays unset and the action runs.
		if (ExtractPropertyValue<TaskTrigger>(context) == TaskTrigger.Trigerred && !IsFunctionEnabled(Function.CreateTriggeredTask))
		{
			context.Result = new BadRequestObjectResult("Triggered tasks are not supported in this configuration");
		}
	}
}
