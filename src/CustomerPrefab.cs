/*
 * Holds the scene references of one customer object, so other code can switch its character,
 * dialog, wait timer and order display; numberOfCharacter is the index shared by characters and
 * skeletonAnimationCharacters.
 */
using UnityEngine;
using Spine.Unity;

public class CustomerPrefab : MonoBehaviour
{
    public int numberOfCharacter;

    public SkeletonAnimation[] skeletonAnimationCharacters;
    public MeshRenderer[] characters;
    public SpriteRenderer[] objDialogCharacters;
    public Animator animCustomer;
    public SpriteRenderer sprTimeToWait;
    public SpriteRenderer sprTimeToWaitParent;
    public SpriteRenderer orderCloud;
    public GameObject objCharacter;
    public OrderPrefabs order;
}
