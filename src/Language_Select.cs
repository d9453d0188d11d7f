/*
 * Start restores the language saved in Global.Language_N, where 1 is English, 2 Russian and 3
 * Turkish, by turning on the matching marker object. It then applies the language of whichever
 * marker is active: it sets the localization language, writes the number back and swaps the
 * textures on the three planks. Each click moves on to the next language, and the active marker is
 * what records the current choice.
 */
using UnityEngine;

[AddComponentMenu("NGUI/Interaction/Language Selection")]
public class Language_Select : MonoBehaviour
{
	/// <summary>
	/// Marker objects for English, Russian and Turkish; Start and OnClick read the active one as
	/// the current language.
	/// </summary>
	public GameObject En_Select;
	public GameObject Ru_Select;
	public GameObject Tr_Select;
	
	/// <summary>
	/// Planks whose material main texture is swapped to the matching per-language texture below.
	/// </summary>
	public GameObject Eq_planka;
	public GameObject Plane_planka;
	public GameObject Snow_planka;
	
	public Texture2D Eq_Texture_Ru;
	public Texture2D Plane_Texture_Ru;
	public Texture2D Snow_Texture_Ru;
	
	public Texture2D Eq_Texture_En;
	public Texture2D Plane_Texture_En;
	public Texture2D Snow_Texture_En;
	
	public Texture2D Eq_Texture_Tr;
	public Texture2D Plane_Texture_Tr;
	public Texture2D Snow_Texture_Tr;
	
	void Start ()
	{
		// Values other than 1 to 3 skip these blocks and leave the markers as the scene set them.
		if (Global.Language_N ==2) {
			Ru_Select.SetActive(true);
			En_Select.SetActive(false);
			Tr_Select.SetActive(false);
		}
		
		if (Global.Language_N ==1) {
			En_Select.SetActive(true);
			Ru_Select.SetActive(false);
			Tr_Select.SetActive(false);
		}
		if (Global.Language_N ==3) {
			En_Select.SetActive(false);
			Ru_Select.SetActive(false);
			Tr_Select.SetActive(true);
		}
		
		// Checks run in the order English, Russian, Turkish, and each branch turns off the other
		// markers. If several markers start active, English wins and the later checks find their
		// markers off.
		if (En_Select.activeSelf ) {
			Localization.language = "English";
			Ru_Select.SetActive(false);
			Tr_Select.SetActive(false);
			Global.Language_N = 1;
			
			Eq_planka.renderer.material.mainTexture = Eq_Texture_En;
			Plane_planka.renderer.material.mainTexture = Plane_Texture_En;
			Snow_planka.renderer.material.mainTexture = Snow_Texture_En;
			
			En_Select.SetActive(true);
		}
		
		if (Ru_Select.activeSelf ) {
			Localization.language = "Russian";		
			En_Select.SetActive(false);
			Tr_Select.SetActive(false);
			Global.Language_N = 2;
			
			Eq_planka.renderer.material.mainTexture = Eq_Texture_Ru;
			Plane_planka.renderer.material.mainTexture = Plane_Texture_Ru;
			Snow_planka.renderer.material.mainTexture = Snow_Texture_Ru;
			
			Ru_Select.SetActive(true);
		}
		
		if (Tr_Select.activeSelf ) {
			
			Localization.language = "Turkish";		
			En_Select.SetActive(false);
			Ru_Select.SetActive(false);
			Global.Language_N = 3;
			
			Eq_planka.renderer.material.mainTexture = Eq_Texture_Tr;
			Plane_planka.renderer.material.mainTexture = Plane_Texture_Tr;
			Snow_planka.renderer.material.mainTexture = Snow_Texture_Tr;
			
			Tr_Select.SetActive(true);
		}
		
	}
	

	/// <summary>
	/// Cycles English to Turkish to Russian and back to English. The final else also catches the
	/// case where no marker is active, which selects Turkish.
	/// </summary>
	void OnClick ()
	{	
		
		if (Ru_Select.activeSelf ) {
			Localization.language = "English";		
			Ru_Select.SetActive(false);
			Global.Language_N = 1;
			
			Eq_planka.renderer.material.mainTexture = Eq_Texture_En;
			Plane_planka.renderer.material.mainTexture = Plane_Texture_En;
			Snow_planka.renderer.material.mainTexture = Snow_Texture_En;
			
			En_Select.SetActive(true);
		} else
		
		if (Tr_Select.activeSelf ) {
			Localization.language = "Russian";		
			Tr_Select.SetActive(false);
			Global.Language_N = 2;
			
			Eq_planka.renderer.material.mainTexture = Eq_Texture_Ru;
			Plane_planka.renderer.material.mainTexture = Plane_Texture_Ru;
			Snow_planka.renderer.material.mainTexture = Snow_Texture_Ru;
			
			Ru_Select.SetActive(true);
		}
		else {
							
		Localization.language = "Turkish";		
		En_Select.SetActive(false);
		Global.Language_N = 3;
			
		Eq_planka.renderer.material.mainTexture = Eq_Texture_Tr;
		Plane_planka.renderer.material.mainTexture = Plane_Texture_Tr;
		Snow_planka.renderer.material.mainTexture = Snow_Texture_Tr;
			
		Tr_Select.SetActive(true);
		}
	}
}
