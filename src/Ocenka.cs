/*
 * Shows and runs the Ocenka panel. f_turnOnOcenka picks the label sprite that matches the system
 * language, shows the panel and sets View.m_ocenkaIsTurnedOn. Update handles press and release on
 * colliders tagged "ocenka", in the same way as the main menu. Releasing but_potom just closes the
 * panel. Releasing but_seychas records the rating, saves it, calls
 * ManagerGoogle.f_AssessYourGoogle and closes the panel.
 */
using UnityEngine;
using System.Collections.Generic;

public class Ocenka : MonoBehaviour {

    private const int but_potom = 158;
    private const int but_seychas = 159;

    private Ray m_ray;
    private RaycastHit m_hit;

    private Button_Item mc_button_item;
    private bool m_button_item_isClicked;

    public View mc_view;

    public GameObject obj_ocenka;

    public ChooseLocation mc_chooselocation;

    public SpriteRenderer spr_nadpis;
    public List<Sprite> ml_nadpisi = new List<Sprite>();

    /// <summary>
    /// lang_deu has no initializer, so it is 0. The indexes 0 to 7 require ml_nadpisi to hold eight
    /// sprites in this order.
    /// </summary>
    private int lang_deu;
    private int lang_fra = 1;
    private int lang_ind = 2;
    private int lang_ita = 3;
    private int lang_por = 4;
    private int lang_ru = 5;
    private int lang_spa = 6;
    private int lang_eng = 7;


	void Start () {

	}
	
	// Update is called once per frame
	void Update () {

        if (Input.GetMouseButtonDown(0))
        {
            m_ray = Camera.main.ScreenPointToRay(Input.mousePosition);

            if (Physics.Raycast(m_ray, out m_hit, 10) && m_hit.collider.CompareTag("ocenka"))
            {
                mc_button_item = m_hit.collider.GetComponent<Button_Item>();

                mc_button_item.f_buttonDown();
                m_button_item_isClicked = true;
            }
        }

        else if (Input.GetMouseButtonUp(0) && m_button_item_isClicked)
        {
            mc_button_item.f_buttonUp();
            m_button_item_isClicked = false;

            if(mc_button_item.m_index == but_potom)
            {
                View.m_ocenkaIsTurnedOn = false;
                obj_ocenka.SetActive(false);
            }

            else if(mc_button_item.m_index == but_seychas)
            {
                // The rating flag is set and saved before ManagerGoogle is called.
                View.stat_setRating = 1;

                mc_view.f_saveData();

                ManagerGoogle.f_AssessYourGoogle();
                View.m_ocenkaIsTurnedOn = false;
                obj_ocenka.SetActive(false);
            }
        }
    }


    private void f_GetLang()
    {
        // Each match returns at once; any language not listed here, English included, falls to the
        // last sprite.
        if (Application.systemLanguage == SystemLanguage.German)
        {
            spr_nadpis.sprite = ml_nadpisi[lang_deu];
            return;
        }

        if (Application.systemLanguage == SystemLanguage.French)
        {
            spr_nadpis.sprite = ml_nadpisi[lang_fra];
            return;
        }

        if (Application.systemLanguage == SystemLanguage.Indonesian)
        {
            spr_nadpis.sprite = ml_nadpisi[lang_ind];
            return;
        }

        if (Application.systemLanguage == SystemLanguage.Italian)
        {
            spr_nadpis.sprite = ml_nadpisi[lang_ita];
            return;
        }

        if (Application.systemLanguage == SystemLanguage.Portuguese)
        {
            spr_nadpis.sprite = ml_nadpisi[lang_por];
            return;
        }

        if (Application.systemLanguage == SystemLanguage.Russian)
        {
            spr_nadpis.sprite = ml_nadpisi[lang_ru];
            return;
        }

        if (Application.systemLanguage == SystemLanguage.Spanish)
        {
            spr_nadpis.sprite = ml_nadpisi[lang_spa];
            return;
        }

        else
        {
            spr_nadpis.sprite = ml_nadpisi[lang_eng];
            return;
        }
    }

    public void f_turnOnOcenka()//Открываем рейтинг по надобности
    {
        f_GetLang();
        View.m_ocenkaIsTurnedOn = true;
        obj_ocenka.SetActive(true);
    }
}
