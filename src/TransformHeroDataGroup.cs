/*
 * Data holder for a list of hero info entries, which starts empty.
 */
using System.Collections.Generic;
using UnityEngine;

public class TransformHeroDataGroup : Data
{
	public List<HeroInfoData> heros = new List<HeroInfoData> ();
}
