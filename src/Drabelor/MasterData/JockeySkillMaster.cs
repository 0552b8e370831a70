/*
 * Holds jockey skill parameters keyed by skill id, in a plain in-memory dictionary. The dictionary
 * is filled only through Add, since there is no asset load, and GetJockeySkill reads it.
 */
using System.Collections.Generic;
using SerializableCollections;
using Turf;
using UnityEngine;

namespace Drabelor.MasterData
{
    public class JockeySkillMaster : SingletonMonoBehaviour<JockeySkillMaster>, IJockeySkillMaster
    {
        Dictionary<int, JockeySkillParam> jockeySkills = new Dictionary<int, JockeySkillParam>();

        public JockeySkillParam GetJockeySkill(int skillId)
        {
            // Null comes back, with a log, for any id not yet added.
            if (jockeySkills == null || !jockeySkills.ContainsKey(skillId))
            {
                Debug.LogError("Jockey Skill not found: " + skillId);
                return null;
            }
            return jockeySkills[skillId];
        }

        public void Add(int skillId, JockeySkillParam skill)
        {
            // An existing entry with the same id is replaced.
            jockeySkills[skillId] = skill;
        }
    }
}
