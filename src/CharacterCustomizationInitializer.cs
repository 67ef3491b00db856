/*
 * Builds a display-only copy of a playable character under this object for the customization
 * scene. Awake instantiates the prefab chosen by characterNumber from MainCharacters and removes
 * its physics. It applies the character's stats and material, then keeps the stats and animation
 * components for getters. Start zeroes the local position again once the scene's Start phase runs.
 */
using UnityEngine;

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
		GameObject character = InitializeCharacter(MainCharacters.Instance.characters[characterNumber]);
		if (character)
		{
			charTransform = character.transform;
		}
	}

	private void Start()
	{
		charTransform.localPosition = Vector3.zero;
	}

	public GameObject InitializeCharacter(CharacterData playerCharacter)
	{
		GameObject character = Object.Instantiate(playerCharacter.characterPrefab, Vector3.zero, Quaternion.identity) as GameObject;
		// DestroyImmediate removes the collision handler at once. The collider is disabled before
		// Destroy because Destroy only takes effect at the end of the frame, so until then it
		// could still take part in physics.
		Object.DestroyImmediate(character.GetComponent<CollisionHandler>());
		Object.Destroy(character.rigidbody);
		character.collider.enabled = false;
		Object.Destroy(character.collider);
		character.transform.parent = transform;
		// A characterScale of 1 keeps the prefab's size; 0.5 halves it on every axis.
		character.transform.localScale = Vector3.one * characterScale;
		interactionAnimationManager = character.GetComponent<InteractionAnimationManager>();
		stats = character.GetComponent<CharacterStats>();
		stats.walkStats.data = playerCharacter.stats;
		stats.characterRenderer.material = playerCharacter.material;
		// The default yRotation of 180 turns the model around on the Y axis.
		character.transform.rotation = Quaternion.Euler(0f, yRotation, 0f);
		character.transform.localPosition = Vector3.zero;
		character.name = "character";
		return character;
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
