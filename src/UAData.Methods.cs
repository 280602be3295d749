/*
 * Keeps astral spirit clamped at zero and tracks a zodiac cooldown as an absolute end time
 * compared against the current time.
 */
using UnityEngine;

public partial class UAData : UADataBase
{
	public void AddAstralspirit(int v)
	{
		astralspirit += v;
		astralspirit = Mathf.Max(0, astralspirit);
	}

	public void ResetZodiacTime()
	{
		int time = ZodiacInfoData.GetCDTime(zodiacLevel);
		// A cooldown still running is extended by another CD period. An expired one restarts from
		// now.
		if (zdCDendTime >= TimeUtil.GetNowInt())
		{
			zdCDendTime += time;
		}
		else
		{
			zdCDendTime = TimeUtil.GetNowInt() + time;
		}
	}

	public void ClearZodiacTime()
	{
		zdCDendTime = 0;
	}

	public int GetRecoverTime()
	{
		return Mathf.Max(0, zdCDendTime - TimeUtil.GetNowInt());
	}

	public int GetAviableCD()
	{
		int vipCD = VipInfoData.GetZodiacCD(Profile.Instance.user.vipLevel);
		int tips = Mathf.Max(0, zdCDendTime - TimeUtil.GetNowInt());
		// A VIP allowance of 3600 with 1000 remaining gives 2600. The zodiac counts as active
		// while this is positive.
		return  vipCD - tips;
	}

	public bool IsZodiacActive()
	{
		int a = GetAviableCD();
		return a > 0;
	}

	public bool IsAbleToActive()
	{
		ZodiacInfoData info = ZodiacInfoData.GetZodiacInfo(zodiacLevel + 1);
		int next = info == null ? 0 : info.astralspirit;
		return astralspirit >= next;
	}

	public ZodiacInfoData GetZodiacData()
	{
		return ZodiacInfoData.GetZodiacInfo(zodiacLevel);
	}
}
