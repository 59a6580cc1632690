/*
 * Central game state for the house scene: it holds the room cycle, every HazardController found at
 * startup, the current room and the hazard whose panel is open. Changing room refreshes bullseye
 * visibility, the room title and found-hazard count, and snaps the camera to that room's waypoint.
 * HazardController and UIController call back into it to read the room and active hazard, move the
 * camera and refresh the count. Returning the camera is where a fully fixed house shows the
 * congratulations panel.
 */
using Assets.Scripts.Enums;
using Assets.Scripts.Helpers;
using Assets.Scripts.UI;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Assets.Scripts
{
    public class AppController : MonoBehaviour
    {
        /// <summary>
        /// Order used by GoToRoom to cycle rooms; it differs from the enum's declaration order.
        /// </summary>
        private IList<HazardRoom> rooms;
        private IList<HazardController> hazards;
        private HazardRoom currentRoom;
        private UIController uiController;
        /// <summary>
        /// Hazard whose panel is open, or null; while set, other hazards ignore mouse input.
        /// </summary>
        private HazardController activeHazard;
        private MoveCameraToHazard cameraControl;

        /// <summary>
        /// Set by EndGameController when the player keeps playing; returning the camera then skips
        /// the completion check.
        /// </summary>
        [HideInInspector]
        public bool StayingInGame;

        private void Awake()
        {
            uiController = FindObjectOfType<UIController>();
            cameraControl = FindObjectOfType<MoveCameraToHazard>();

            SetupRooms();
            SetupHazards();
        }

        /// <summary>
        /// Runs after every Awake, so the UI text fields and hazard list are ready before the first
        /// room is shown.
        /// </summary>
        private void Start()
        {
            SetActiveRoom(HazardRoom.Hallway);
        }

        private void Update()
        {
            if (Input.GetButton("Cancel"))
            {
                ExitApplication();
            }
        }

        #region Public Methods
        public void SetActiveHazard(HazardController hazard)
        {
            activeHazard = hazard;
        }

        public HazardController GetActiveHazard()
        {
            return activeHazard;
        }

        public void SetActiveRoom(HazardRoom room)
        {
            currentRoom = room;
            ManageHazardVisivility();
            UpdateRoomUI();
            UpdateCameraPosition();
        }

        public void SetActiveRoom(string room)
        {
            // Enum.Parse is case-sensitive and throws for a name that is not a HazardRoom member.
            var curRoom = (HazardRoom)Enum.Parse(typeof(HazardRoom), room);
            SetActiveRoom(curRoom);
        }

        /// <summary>
        /// Wraps at both ends: from Lounge (index 4) next gives 5, past the end, so Hallway; from
        /// Hallway previous gives -1, so Lounge.
        /// </summary>
        public void GoToRoom(bool previous)
        {
            var roomIndex = rooms.IndexOf(currentRoom);
            if (!previous)
            {
                SetActiveRoom(rooms.Count > roomIndex + 1 ? rooms[roomIndex + 1] : rooms[0]);
            }
            else
            {
                SetActiveRoom(roomIndex - 1 < 0 ? rooms[rooms.Count - 1] : rooms[roomIndex - 1]);
            }
        }

        public void ManageHazardVisivility()
        {
            foreach (var hazard in hazards)
            {
                hazard.SetBulleyeActive();
            }
        }

        public HazardRoom GetActiveRoom()
        {
            return currentRoom;
        }

        public void UpdateRoomUI()
        {
            var roomHazards = hazards
                .Where(x => x.Room == currentRoom).ToList();

            // The Description attribute wins when present: KidsRoom shows as "KIDS ROOM", while
            // Kitchen has none and shows as "KITCHEN".
            var roomTitle = currentRoom.GetDescription() ?? currentRoom.ToString();
            uiController.UpdateRoomTitleText(roomTitle.ToUpper());
            // Discovered over total for this room, e.g. "1/3".
            uiController.UpdateDiscoveredHazardsText(string.Format("{0}/{1}", roomHazards.Count(x => x.Discovered), roomHazards.Count()));
        }

        /// <summary>
        /// With a target the camera eases in to it; with none it eases back and, unless the player
        /// chose to stay, checks whether the game is won.
        /// </summary>
        public void MoveCamera(Transform cameraPosition = null)
        {
            if (cameraPosition != null)
            {
                cameraControl.MoveCameraIn(cameraPosition);
            }
            else
            {
                cameraControl.MoveCameraBack();
                if (!StayingInGame)
                {
                    CheckDiscoveredHazards();
                }
            }
        }
        #endregion

        #region Private Methods
        private void CheckDiscoveredHazards()
        {
            int fixedHazards = 0;
            foreach (var hazard in hazards)
            {
                if(hazard.HazardFixed)
                {
                    fixedHazards++;
                }
            }

            // An empty hazard list also passes, since 0 equals 0.
            if(fixedHazards == hazards.Count)
            {
                uiController.CongratzPanel.SetActive(true);
                uiController.GlobalPanel.gameObject.SetActive(false);
            }
        }

        private void SetupRooms()
        {
            rooms = new List<HazardRoom>()
            {
                HazardRoom.Hallway,
                HazardRoom.Kitchen,
                HazardRoom.Bedroom,
                HazardRoom.KidsRoom,
                HazardRoom.Lounge
            };
        }

        private void SetupHazards()
        {
            hazards = new List<HazardController>();
            var allHazards = FindObjectsOfType<HazardController>();
            foreach (var hazard in allHazards)
            {
                hazards.Add(hazard);
            }
        }

        private void UpdateCameraPosition()
        {
            // Each room's waypoint is a child of the Waypoints-tagged object, named exactly like
            // the enum member.
            var waypoints = GameObject.FindGameObjectWithTag("Waypoints");
            var waypoint = waypoints.transform.FindChild(currentRoom.ToString());

            // Clearing the move point first stops MoveCameraToHazard from easing the camera away
            // from the snapped pose on its next Update.
            cameraControl.RemoveMovePoint();
            Camera.main.transform.position = waypoint.position;
            Camera.main.transform.rotation = waypoint.rotation;
        }

        public void ResetGame()
        {
            Application.LoadLevel(Application.loadedLevel);
        }

        public void ExitApplication()
        {
            Application.Quit();
        }
        #endregion

    }
}
