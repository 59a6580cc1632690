/*
 * Drives one hazard: it switches between the Normal, Fixed and Broken child models, swaps the
 * bullseye sprite and forwards each state to HazardBehaviour components. Hover reveals the
 * bullseye and a click opens the hazard panel and moves the camera in. Both only work for hazards
 * in the current room, while no other hazard is active and the tutorial panel is hidden. Setting
 * the State field, which Update notices, or calling the string overload used by HazardPanel's
 * buttons both end in the private SetHazardState.
 */
using Assets.Scripts.Enums;
using Assets.Scripts.Helpers;
using Assets.Scripts.UI;
using System;
using UnityEngine;

namespace Assets.Scripts
{
    public class HazardController : MonoBehaviour
    {
        public HazardState State;
        public HazardRoom Room;
        public string Title;
        [Multiline]
        public string Description;
        /// <summary>
        /// Set when the hazard is fixed; it freezes the bullseye's ScaleHelper animation and counts
        /// toward the room's discovered total.
        /// </summary>
        public bool Discovered;

        public bool HazardFixed
        {
            get { return hazardFixed; }
        }

        private bool hazardFixed;
        private AppController appController;
        private UIController uiController;
        private GameObject normalInstance;
        private GameObject fixedInstance;
        [HideInInspector]
        public GameObject brokenInstance;
        private GameObject bullseye;
        private Sprite discoveredSprite;
        private Sprite undiscoveredSprite;
        private HazardState lastState;
        private Transform cameraPosition;
        private GameObject tutorialPanel;

        /// <summary>
        /// True once hover has revealed the bullseye; only revealed bullseyes are toggled on room
        /// changes.
        /// </summary>
        private bool showingBulleye;

        private void Awake()
        {
            appController = FindObjectOfType<AppController>();
            uiController = FindObjectOfType<UIController>();
            normalInstance = transform.FindChild("Normal").gameObject;
            fixedInstance = transform.FindChild("Fixed").gameObject;
            brokenInstance = transform.FindChild("Broken").gameObject;
            bullseye = transform.FindChild("Bullseye").gameObject;
            cameraPosition = transform.FindChild("CameraPosition");
            discoveredSprite = ResourceCache.Load<Sprite>("Interface/target_green@2x");
            // The undiscovered sprite is whatever the bullseye shows in the scene, kept so Normal
            // and Broken can restore it.
            undiscoveredSprite = bullseye.GetComponent<SpriteRenderer>().sprite;

            // GameObject.Find only returns active objects, so the tutorial panel must be active
            // when this Awake runs.
            tutorialPanel = GameObject.Find("TutorialPanel");
        }

        private void Update()
        {
            // lastState starts as Normal, so a hazard placed as Fixed or Broken is applied on its
            // first frame while a Normal one is not.
            if (lastState != State)
            {
                SetHazardState(State);
            }
        }

        private void OnMouseEnter()
        {
            if (tutorialPanel.activeSelf)
            {
                return;
            }

            var activeHazard = appController.GetActiveHazard();
            if (appController.GetActiveRoom() != Room ||
                (activeHazard != null && activeHazard != this))
            {
                return;
            }

            ShowBullseye();
        }

        private void OnMouseUp()
        {
            if (tutorialPanel.activeSelf || uiController.CongratzPanel.activeSelf)
            {
                return;
            }

            var activeHazard = appController.GetActiveHazard();
            if (appController.GetActiveRoom() != Room ||
                (activeHazard != null && activeHazard != this))
            {
                return;
            }

            // Opening the panel makes this the active hazard, which locks out every other hazard's
            // mouse handlers until it is closed.
            uiController.OpenHazardPanel(this);
            appController.MoveCamera(cameraPosition);
            appController.UpdateRoomUI();
        }

        private void OnMouseExit()
        {
            var activeHazard = appController.GetActiveHazard();
            if (appController.GetActiveRoom() != Room ||
                (activeHazard != null && activeHazard != this))
            {
                return;
            }
        }

        private void SetHazardState(HazardState state)
        {
            if (normalInstance == null || fixedInstance == null || brokenInstance == null)
            {
                return;
            }

            switch (state)
            {
                case HazardState.Normal:
                    normalInstance.SetActive(true);
                    fixedInstance.SetActive(false);
                    brokenInstance.SetActive(false);
                    bullseye.GetComponent<SpriteRenderer>().sprite = undiscoveredSprite;
                    break;
                case HazardState.Fixed:
                    normalInstance.SetActive(false);
                    fixedInstance.SetActive(true);
                    brokenInstance.SetActive(false);
                    // Fixing also marks the hazard discovered.
                    hazardFixed = true;
                    bullseye.GetComponent<SpriteRenderer>().sprite = discoveredSprite;
                    Discovered = true;
                    break;
                case HazardState.Broken:
                    normalInstance.SetActive(false);
                    fixedInstance.SetActive(false);
                    brokenInstance.SetActive(true);
                    hazardFixed = false;
                    bullseye.GetComponent<SpriteRenderer>().sprite = undiscoveredSprite;
                    // Going Broken re-enables the fix button that HazardPanel.Open greys out.
                    uiController.HazardPanel.ResetFixButton();
                    break;
            }

            // Reaches PostSetHazardState on components of this object and its children;
            // DontRequireReceiver avoids an error when none exists.
            BroadcastMessage("PostSetHazardState", state, SendMessageOptions.DontRequireReceiver);

            appController.UpdateRoomUI();
            // Syncing both fields stops Update from applying the same state again next frame.
            State = state;
            lastState = State;
        }

        private void ShowBullseye()
        {
            if (!bullseye.activeSelf)
            {
                showingBulleye = true;
                bullseye.SetActive(true);
                bullseye.GetComponent<BullseyeScale>().Appear();
            }
        }

        public void SetHazardState(string stateName)
        {
            var state = (HazardState)Enum.Parse(typeof(HazardState), stateName);
            SetHazardState(state);
        }

        /// <summary>
        /// Called on every room change; hides revealed bullseyes outside the current room and shows
        /// them again on return.
        /// </summary>
        public void SetBulleyeActive()
        {
            if (showingBulleye)
            {
                bullseye.SetActive(appController.GetActiveRoom() == Room);
            }
        }
    }
}
