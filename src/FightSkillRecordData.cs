using System;
using System.Collections.Generic;
using SimpleJSON;
using UnityEngine;

/// <summary>
/// One timed step of a skill movie, read from Csv/EditorSkill (the skill editor's export, one
/// array of steps per movie name). Keys follow the editor's command (SkillEditor/Command): type,
/// startTime, durationTime, commanderName, referenceName, referenceOffset, referenceAngle, hurtId,
/// effectName, effectBinding, isHaltAble, delayStart; the runtime-only keys are commanderBody,
/// referenceBody, hitPause and animation. Vectors are objects {"x","y","z"}.
/// </summary>
public class FightSkillRecordData
{
    public SkillRecordType type;
    public float startTime;
    public float durationTime;
    public SkillRecordTarget commanderTarget = SkillRecordTarget.Attacker0;
    public string commanderBody;
    public SkillRecordTarget referenceTarget = SkillRecordTarget.Defender;
    public string referenceBody;
    public Vector3 referenceOffset = Vector3.zero;
    public Vector3 referenceRotate = Vector3.zero;
    /// <summary>
    /// Index into the skill's effect list (the editor's hurtId); -1 when the step has none.
    /// </summary>
    public int skillEffectId = -1;
    public string effectName;
    public bool effectBinding;
    public bool isHaltAble = true;
    public float delayStart;
    /// <summary>
    /// Seconds the caster's animation freezes on a hit.
    /// </summary>
    public float hitPause;
    /// <summary>
    /// Clip names to play in order, separated by ','.
    /// </summary>
    public string animation;

    public void Import(JSONNode node)
    {
        type = ParseEnum(Str(node, "type"), SkillRecordType.ANIMATE);
        startTime = Num(node, "startTime", 0f);
        durationTime = Num(node, "durationTime", 0f);
        commanderTarget = ParseEnum(Str(node, "commanderName"), SkillRecordTarget.Attacker0);
        referenceTarget = ParseEnum(Str(node, "referenceName"), SkillRecordTarget.Defender);
        commanderBody = Str(node, "commanderBody");
        referenceBody = Str(node, "referenceBody");
        referenceOffset = Vec(node["referenceOffset"]);
        referenceRotate = Vec(node["referenceAngle"]);
        skillEffectId = (int)Num(node, "hurtId", -1f);
        effectName = Str(node, "effectName");
        effectBinding = Num(node, "effectBinding", 0f) != 0f || Str(node, "effectBinding") == "true";
        isHaltAble = node["isHaltAble"] == null || Num(node, "isHaltAble", 1f) != 0f || Str(node, "isHaltAble") == "true";
        delayStart = Num(node, "delayStart", 0f);
        hitPause = Num(node, "hitPause", 0f);
        animation = Str(node, "animation");
    }

    static string Str(JSONNode node, string key)
    {
        JSONNode v = node[key];
        return v == null || string.IsNullOrEmpty(v.Value) ? null : v.Value;
    }

    static float Num(JSONNode node, string key, float def)
    {
        string s = Str(node, key);
        float f;
        return s != null && float.TryParse(s, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out f) ? f : def;
    }

    static Vector3 Vec(JSONNode v)
    {
        return v == null ? Vector3.zero : new Vector3(Num(v, "x", 0f), Num(v, "y", 0f), Num(v, "z", 0f));
    }

    static T ParseEnum<T>(string s, T def) where T : struct
    {
        T value;
        return s != null && Enum.TryParse(s, true, out value) ? value : def;
    }

    /// <summary>
    /// The records of a movie, shared by every skill that plays it; null for an unknown movie.
    /// </summary>
    public static List<FightSkillRecordData> GetRecordsByMovie(string movie)
    {
        List<FightSkillRecordData> records;
        StaticData.Instance.SkillRecordList.TryGetValue(movie, out records);
        return records;
    }

    public bool IsHurt()
    {
        return type == SkillRecordType.HURT || type == SkillRecordType.BULLET || type == SkillRecordType.SPRINT;
    }

    /// <summary>
    /// The last hit of the skill's part: before the first FINISH for a main skill, the last of all
    /// for a sub-skill (bullet and dash hits).
    /// </summary>
    public bool IsLastHurt(FightSkill skill)
    {
        int index = skill.curInfo.records.IndexOf(this);
        return index == (skill.isSubSkill ? skill.curInfo.lastBulletAttackStep : skill.curInfo.lastAttackStep);
    }

    public FightSkillEffectData GetEffect(SkillInfoData info)
    {
        return skillEffectId < 0 ? null : info.GetEffect(skillEffectId);
    }

    public string GetEffectFullName()
    {
        return effectName;
    }

    public string GetAnimQueue()
    {
        return animation;
    }

    public List<string> getAssets()
    {
        List<string> assets = new List<string>();
        if (effectName != null)
        {
            assets.Add(effectName);
        }
        return assets;
    }
}
