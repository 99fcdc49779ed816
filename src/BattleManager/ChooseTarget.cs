/*
 * Picks targets for skills. ChooseDic maps RangeEnemy and RangeAlly to choose, which scans the
 * center actor's battle line for the chosen group and keeps live actors that have attributes and
 * are within the radius. SortAndCut then orders them nearest first and trims the list to count.
 */
using System.Collections.Generic;

namespace BattleManager
{
    /// <summary>
    /// 目标选择：按类型从中心角色的战线上选出半径内的存活单位，近者优先。
    /// </summary>
    public static class ChooseTarget
    {
        public delegate void ChooseFunc(ref List<Actor> result, Actor center, int count, float radius);

        /// <summary>
        /// Only these two target types have entries.
        /// </summary>
        public static readonly Dictionary<eTargetType, ChooseFunc> ChooseDic = new Dictionary<eTargetType, ChooseFunc>
        {
            { eTargetType.RangeEnemy, (ref List<Actor> result, Actor center, int count, float radius) => choose(result, center, center.Player.EnemyGroup, count, radius) },
            { eTargetType.RangeAlly, (ref List<Actor> result, Actor center, int count, float radius) => choose(result, center, center.Player.MyGroup, count, radius) },
        };

        /// <summary>
        /// Orders by distance to the point (then by id) and keeps the first count; count 0 or less
        /// keeps all.
        /// </summary>
        public static void SortAndCut(List<Actor> actors, Vector3 point, int count)
        {
            actors.Sort((a, b) =>
            {
                int order = (a.Transform.Position - point).LengthSquared().CompareTo((b.Transform.Position - point).LengthSquared());
                // The id tie-break keeps the order fixed, since List.Sort is not stable: two
                // actors 3 units away with ids 7 and 4 always come out as 4, 7.
                return order != 0 ? order : a.ActorID.CompareTo(b.ActorID);
            });
            if (count > 0 && actors.Count > count)
            {
                actors.RemoveRange(count, actors.Count - count);
            }
        }

        private static void choose(List<Actor> result, Actor center, GroupDef group, int count, float radius)
        {
            // The result list is cleared, so a caller's list can be reused between calls.
            result.Clear();
            List<Actor> actors = center.GetBattleLineActors(group);
            Vector3 point = center.Transform.Position;
            for (int i = 0; i < actors.Count; i++)
            {
                Actor actor = actors[i];
                // Skips actors that are dead but not yet removed this frame, and actors with no
                // attributes.
                if (actor.Dead || actor.GetComponent<AttriComponent>(ComponentType.AttriComponent) == null)
                {
                    continue;
                }
                // The test is inclusive, so an actor exactly radius away is chosen.
                if ((actor.Transform.Position - point).Length() <= radius)
                {
                    result.Add(actor);
                }
            }
            SortAndCut(result, point, count);
        }
    }
}
