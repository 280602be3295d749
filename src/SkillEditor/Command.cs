/*
 * Holds one timed step of a skill: its timing, acting and referenced objects, per-type settings
 * such as animation, effect, hurt, shake, fade and movement, and runtime fields filled during
 * playback. CompareTo orders commands by start time, then id. Clone copies the authored settings
 * into a fresh command. Two computed properties derive the effective start and duration.
 */
using System;

using UnityEngine;
using SkillSystem;


namespace SkillEditor
{
	[System.Serializable]
	//技能命令类型
	public class Command : System.IComparable
	{
		public  Skill    	skill;
		
		public	int		attackerIndex   = 0;
		public	int		roundIndex		= 0;
		
		public	bool	folded 			 = false;
		public	bool	modified		= false;
		public	bool	templated		= false;
		
		public	int		id				= 0;
		public	string	type			= string.Empty;
		
		public	float	startTime		= 0.0f;
		public	float	durationTime	= 0.0f;
		
		public	string	commanderName	= "Attackers";
		public	string	referenceName	= "Defenders";
		
		public	Vector3	referenceOffset	= Vector3.zero;
		public	Vector3	referenceAngle	= Vector3.zero;
		public	Vector3[]	referenceOffsets = new Vector3[0];
		
		public 	int		animationIndex	= 0;
		
		public 	int		hurtId			= 0;
		public 	string	buffCamp		= string.Empty;
		
		public	string	effectId		= string.Empty;
		public	string	effectName		= string.Empty;
		public	bool	effectBinding	= false;
		
		public	string	imitationActor	= string.Empty;
		
		public	Vector3	shakeAmount		= Vector3.one;
		public	Color	color			= new Color(0,0,0,0);
		public	Vector2[]	modelFades		= new Vector2[0];
		
		public	int		movementId		= 0;
		
		public	bool	bulletStarted	= false;
		public	float	dynamicTime		= 0.0f;
		public	float	moveDesition	= 0.0f;
		
		public	int		finishCount		= 0;
		public	bool	started			= false;
		public	bool	finished		= false;
		
		public	Animation	animation	= null;
		public	GameObject	imitation	= null;

		public	GameObject	commander	= null;
		public	GameObject	effect		= null;
		
		public	GameObject	model		= null;
		
		public	GameObject	actor		= null;
		public	Vector3	position		= Vector3.zero;
		
		public	bool			isHaltAble = true;
		public	float			delayStart = 0.0f;
		
		/// <summary>
		/// Reads skill.bulletTime only when finishCount is positive, so skill may stay null until
		/// then. E.g. startTime 1, finishCount 0 and dynamicTime 0.4 give 1.4.
		/// </summary>
		public float dynamicStateTime {get{	return startTime + (finishCount>0 ? skill.bulletTime : dynamicTime);	}}
		/// <summary>
		/// For "Bullet", moveDesition 10, durationTime 5 and delayStart 0.5 give 2.5; a zero
		/// durationTime yields infinity or NaN under float division. Other types add delayStart to
		/// durationTime.
		/// </summary>
		public float dynamicDurationTime {get{	return (type=="Bullet") ? (moveDesition / durationTime) + delayStart : durationTime + delayStart; 	}}
		
		public int CompareTo(object target)
		{
			// Casts target directly, so a non-Command argument throws InvalidCastException. An
			// earlier startTime sorts first.
			if(this.startTime < ((Command)target).startTime)
				return -1;
			else if(this.startTime > ((Command)target).startTime)
				return 1;
			else
			{
				// Equal start times fall back to id, so two commands at 2.0 with ids 3 and 5 order
				// 3 first.
				if(this.id < ((Command)target).id)
					return -1;
				else if(this.id > ((Command)target).id)
					return 1;
				
				else
					return 0;
			}
		}
		
		public Command Clone()
		{
			// skill, buffCamp, the runtime flags and the GameObject references are not copied and
			// keep their defaults. Both arrays are shared with the source, so editing their
			// elements affects both commands.
			return new Command()
			{
				attackerIndex		= this.attackerIndex,
				roundIndex			= this.roundIndex,
				folded				= this.folded,
				modified			= this.modified,
				templated			= this.templated,

				id					= this.id,
				type				= this.type,
				
				startTime			= this.startTime,
				durationTime		= this.durationTime,
				
				commanderName		= this.commanderName,
				
				referenceName		= this.referenceName,
				referenceOffset		= this.referenceOffset,
				referenceAngle		= this.referenceAngle,

				referenceOffsets	= this.referenceOffsets,
				
				animationIndex		= this.animationIndex,
				
				imitationActor		= this.imitationActor,
				
				effectId			= this.effectId,
				effectName			= this.effectName,
				effectBinding		= this.effectBinding,
				
				shakeAmount			= this.shakeAmount,
				modelFades			= this.modelFades,
				
				movementId			= this.movementId,
				
				isHaltAble			= this.isHaltAble,
				
				color 				= this.color,
				
				hurtId 				= this.hurtId,
				
				delayStart			= this.delayStart,
			};
		}
	}
}
