/*
 * Caches the integer IDs Unity derives from these animator names once, when the class is first
 * used, so callers need not hash strings repeatedly.
 */
using UnityEngine;

public class AnimatorHash {

    public static int runHash = Animator.StringToHash("Run");
    public static int idleHash = Animator.StringToHash("Idle");
    public static int attackHash = Animator.StringToHash("Attack");
    public static int skillHash = Animator.StringToHash("Skill");
    public static int attack2Hash = Animator.StringToHash("Attack2");
    public static int attack3Hash = Animator.StringToHash("Attack3");
}
