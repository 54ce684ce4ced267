/*
 * Switches the enabled polygon collider to match a sprite frame. It disables the collider at the
 * previous index (0 initially) and enables collider[spriteNum].
 */
using UnityEngine;

public class setColliderForSkill : MonoBehaviour
{
    [SerializeField] private PolygonCollider2D[] collider;

    private int currentColliderIndex;

    public void setColliderforSprite(int spriteNum)
    {
        collider[currentColliderIndex].enabled = false;
        currentColliderIndex = spriteNum;
        collider[currentColliderIndex].enabled = true;
    }
}
