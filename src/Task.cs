/*
 * Runs the task panel's buttons and the pose swap used for photo sharing. A left-button press
 * raycasts from the main camera, and if it hits a "button"-tagged collider, that Button_Item is
 * pressed and remembered. The release then triggers the action picked by the item's m_index: close
 * the task, log in to Facebook, or swap the two figures and take a screenshot through View.
 */
using UnityEngine;

public class Task : MonoBehaviour {
	/// <summary>
	/// These are compared against Button_Item.m_index, not against object names.
	/// </summary>
	private const int but_close = 25;
	private const int but_facebook = 26;
	private const int but_photo = 27;
	private Ray m_ray;
	private RaycastHit m_hit;
	private Button_Item mc_button_item;
	private bool m_button_item_isClicked;
	public GameObject obj_task;
	public Girl mc_girl;
	public View mc_view;
	public GameObject obj_photo;
	public GameObject obj_facebook;
	public GameObject girl;
	public GameObject ready_girl;

	/// <summary>
	/// true shows the photo button and hides the Facebook button; false does the reverse.
	/// </summary>
	public void f_changeStatusFB(bool _value) {
		obj_photo.SetActive(_value);
		obj_facebook.SetActive(!_value);
	}

	void Start() {
	}
	
	void Update() {
		if (Input.GetMouseButtonDown(0)) {
			m_ray = Camera.main.ScreenPointToRay (Input.mousePosition);
			// Hits farther than 10 units from the camera are ignored.
			if (Physics.Raycast (m_ray, out m_hit, 10.0f)) {
				if (m_hit.collider.CompareTag("button")) {
					mc_button_item = m_hit.collider.GetComponent<Button_Item>();
					mc_button_item.f_buttonDown();
					m_button_item_isClicked = true;
				}
			}
		} else if (Input.GetMouseButtonUp(0)) {
			// The action fires on release even if the pointer has moved off the button. A release
			// after a press that hit nothing is ignored.
			if (m_button_item_isClicked) {
				mc_button_item.f_buttonUp();
				m_button_item_isClicked = false;
				if (mc_button_item.m_index == but_close) {
					obj_task.SetActive(false);
					mc_girl.f_turnOffTask();
					// The dressed figure under girl, if Ready put one there, is removed, and
					// ready_girl is shown in its place.
					if (girl.transform.childCount > 0) {
						Destroy(girl.transform.GetChild(0).gameObject);
					}
					ready_girl.SetActive(true);
				} else if (mc_button_item.m_index == but_facebook) {
					mc_view.f_FB_Login();
				} else if (mc_button_item.m_index == but_photo) {
					// Swaps the positions of girl and ready_girl before the screenshot.
					// View.f_fb_CameraReset swaps them back.
					Vector3 _pos = girl.transform.position;
					girl.transform.position = ready_girl.transform.position;
					ready_girl.transform.position = _pos;
					mc_view.f_FB_ScreenPhoto();
				}
			}
		}
	}

	public void f_turnOnTask() {
		obj_task.SetActive(true);
	}
}
