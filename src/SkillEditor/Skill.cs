namespace SkillSystem
{
	/// <summary>
	/// The skill a SkillEditor.Command belongs to. bulletTime is the time its bullet takes, which
	/// a command's dynamicStateTime uses once a step has finished.
	/// </summary>
	[System.Serializable]
	public class Skill
	{
		public float bulletTime;
	}
}
