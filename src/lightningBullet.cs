/*
 * Adds nothing of its own; all behaviour comes from DrawBullet.
 */
using UnityEngine;

public class lightningBullet : DrawBullet
{


}
