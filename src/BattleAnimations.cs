using UnityEngine;

/// <summary>
/// Shows the outcome of a blow in a fight.
/// </summary>
public class BattleAnimations : MonoBehaviour
{
    public static BattleAnimations instance;
    public Animator anim;

    private void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// 1 the player's blow lands, 2 the player is hit, 3 a block, 4 hit through the block.
    /// </summary>
    public void battleResults(int result)
    {
        switch (result)
        {
            case 1:
                anim.SetTrigger("Strike");
                break;
            case 2:
                anim.SetTrigger("Hurt");
                break;
            case 3:
                anim.SetTrigger("Block");
                break;
            case 4:
                anim.SetTrigger("BlockBroken");
                break;
        }
    }
}
