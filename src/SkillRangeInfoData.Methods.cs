/*
 * Converts the stored range fields into enums and a yaw. hurtAngle becomes a Y-axis Euler vector,
 * or a rotation around world up.
 */
using UnityEngine;

public partial class SkillRangeInfoData : SkillRangeInfoDataBase
{
	#region 扩展方法
	public HurtShape GetHurtShape()
	{
		return (HurtShape)hurtShape;
	}
	
	public HurtCamp GetHurtCamp()
	{
		return (HurtCamp)hurtCamp;
	}
	
	public Vector3 GetHurtAngle()
	{
		return new Vector3(0, hurtAngle, 0);
	}
	
	public Quaternion GetHurtRotate()
	{
		return Quaternion.AngleAxis(hurtAngle, Vector3.up);
	}
	#endregion
}
