/*
 * Renders a report cell entirely through ElementInfo's behaviour.
 */
using UnityEngine;

public class ReportRender : ElementInfo
{
	protected override void Initialite()
	{
		base.Initialite();
	}

	protected override void OnDataChange(object data)
	{
		base.OnDataChange(data);
	}
}
