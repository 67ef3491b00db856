using UnityEngine;

/// <summary>
/// Spawns a display-only copy of a character prefab under this transform, removing its physics so
/// it cannot collide or fall.
/// </summary>
public class CharacterCustomizationInitializer : MonoBehaviour
{
	public int characterNumber;

	public float characterScale = 1f;

	private CharacterStats stats;

	private InteractionAnimationManager interactionAnimationManager;

	private Transform charTransform;

	public float yRotation = 180f;

	private void Awake()
	{
		// characterNumber must be a valid index into MainCharacters.Instance.characters.
		GameObject gameObject = InitializeCharacter(MainCharacters.Instance.characters[characterNumber]);
		if ((bool)gameObject)
		{
			charTransform = gameObject.transform;
		}
	}

	/// <summary>
	/// Runs after Awake has parented the model; charTransform is null, and this throws, if Awake
	/// did not create it.
	/// </summary>
	private void Start()
	{
		charTransform.localPosition = Vector3.zero;
	}

	public GameObject InitializeCharacter(CharacterData playerCharacter)
	{
		GameObject gameObject = null;
		gameObject = Object.Instantiate(playerCharacter.characterPrefab, Vector3.zero, Quaternion.identity) as GameObject;
		// DestroyImmediate removes the handler at once, before any of its callbacks can run; the
		// collider is also disabled because Destroy only takes effect at frame end.
		Object.DestroyImmediate(gameObject.GetComponent<CollisionHandler>());
		Object.Destroy(gameObject.rigidbody);
		gameObject.collider.enabled = false;
		Object.Destroy(gameObject.collider);
		gameObject.transform.parent = base.transform;
		gameObject.transform.localScale = Vector3.one * characterScale;
		interactionAnimationManager = gameObject.GetComponent<InteractionAnimationManager>();
		stats = gameObject.GetComponent<CharacterStats>();
		stats.walkStats.data = playerCharacter.stats;
		stats.characterRenderer.material = playerCharacter.material;
		gameObject.transform.rotation = Quaternion.Euler(0f, yRotation, 0f);
		gameObject.transform.localPosition = Vector3.zero;
		gameObject.name = "character";
		return gameObject;
	}

	public int getMainCharacterSingletonIndex()
	{
		return characterNumber;
	}

	public CharacterStats getStats()
	{
		return stats;
	}

	public InteractionAnimationManager getInteractionAnimationManager()
	{
		return interactionAnimationManager;
	}
}
