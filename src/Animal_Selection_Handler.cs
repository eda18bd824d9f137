using UnityEngine;

/// <summary>
/// Shows the clicked level's rewards. Sits on the level selection's own GameObject.
/// </summary>
public class Animal_Selection_Handler : MonoBehaviour
{
	public void Click_Animal(int levelPos)
	{
		Level_SelectionUI levelSelection = GetComponent<Level_SelectionUI>();
		Level_SelectionUI.Level_Reward_Texts rewards = levelSelection.Rewarded_Texts[levelPos];
		levelSelection.Level_Gold_Reward.text = rewards.L_Gold_Reward;
		levelSelection.Level_Cash_Reward.text = rewards.L_Cash_Reward;
		levelSelection.Level_Reward_Description.text = rewards.L_Reward_Description;
	}
}
