/*
 * Drives one staff character on the stage. It is skinned, held at a reserved position, given a
 * NavMeshAgent, and then wanders between random points until tapped. A tap raises Click once.
 * StartWorking then shows a random balloon, stops the wandering and carries the staff to a point
 * that passes NotContainsAll, where it is destroyed. A staff started in fail mode plays Fail and
 * raises FailFinished instead. Fever doubles animation and walking speed.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using Models;
using UnityUtility;
using GoogleFu;
using LSLibrary.AttributeLoader;
using System.Collections.Generic;
using Controllers;

namespace Views
{
	public class Staff : MonoBehaviour
	{
		const string RESOURCES_PATH = "TexturePrefabs/Balloons";
		const float idleTime = 3f;
		const float feverIdleTime = 1f;

		enum StaffState
		{
			Idle,
			Walk,
			Surprise,
			Carry,
			Fail
		}

		public event System.EventHandler Click;
		public event System.EventHandler FailFinished;

		[ChildComponent(false)]
		private ImagePoints imagePoints;
		[ChildComponent(false)]
		private ScaleDirection spriteDirection;
		[TagComponent("MovableArea", "")]
		private MovableArea movableArea;
		[ChildComponent(false)]
		private Animator animator;
		[ChildComponent(false)]
		private StaffAnimationSkinning skinning;
		[ChildComponent("Balloon", true)]
		private Image balloon;
		[TagComponent("Se", "Click")]
		private PlaySe clickSe;

		/// <summary>
		/// Static, so the first staff to wake loads the balloon sprites from Resources once and all
		/// staff share them.
		/// </summary>
		static List<Sprite> balloons = new List<Sprite>();
		NavMeshAgent agent;
		Vector3 lastPoint;
		bool clicked;
		Vector3 reservePosition;

		/// <summary>
		/// Kept as a name so that StopCoroutine in StartWorking stops whichever routine Start
		/// launched by that name.
		/// </summary>
		string firstCoroutine = "NotWorking";

		public Models.Staff Model { get; private set; }
        public StaffRow Row { get { return Model.Row; } }
        public GoogleFu.Staff.rowIds Id { get { return Model.Id; } }
		public Player Player { get { return GameData.SharedInstance.player; } }
		public bool IsWorkig { get; private set; }

		void Awake()
		{
			AttributeLoader.LoadMultiple(this);

			if(balloons.Count == 0)
			{
				var gameObjects = Resources.LoadAll<GameObject>(RESOURCES_PATH);
				foreach(var gameObject in gameObjects)
				{
					var spriteRenderer = gameObject.GetComponent<SpriteRenderer>();
					balloons.Add(spriteRenderer.sprite);
				}
			}

			IsWorkig = false;
		}

		/// <summary>
		/// Must run before Start, which reads Row through Model and uses reservePosition and
		/// firstCoroutine.
		/// </summary>
		public void Initialize(Models.Staff staff, Vector3 reservePosition, bool failStart = false)
		{
			Model = staff;
			this.reservePosition = reservePosition;

			if(failStart)
			{
				firstCoroutine = "_StartFail";
				spriteDirection.auto = false;
			}
		}

		IEnumerator Start()
		{
			skinning.Load(Row);

			yield return StartCoroutine(SetPosition());

            agent = gameObject.AddComponent<NavMeshAgent>();
			agent.angularSpeed = 0f;
			agent.speed = Player.Fever ? 2 : 1;
			agent.radius = 0.05f;
            agent.obstacleAvoidanceType = ObstacleAvoidanceType.NoObstacleAvoidance;
			agent.avoidancePriority = 99;

			animator.speed = Player.Fever ? 2 : 1;

			Player.UpdateFever += HandleUpdateFever;

			// A staff tapped while Start was still running is already working.
			if(!IsWorkig)
			{
				StartCoroutine(firstCoroutine);
			}
		}

		void OnDestroy()
		{
			if(agent != null && Player != null)
			{
				// Start subscribes right after adding the agent, so a non-null agent marks a staff
				// that did subscribe.
				Player.UpdateFever -= HandleUpdateFever;
			}
		}

		/// <summary>
		/// Sets the position again each frame until it is still equal after a frame has passed.
		/// </summary>
		IEnumerator SetPosition()
		{
			while(true)
			{
				transform.position = reservePosition;
				yield return null;

				if(transform.position == reservePosition)
					break;
			}
		}

		IEnumerator WaitSetPosition()
		{
			while(agent == null)
				yield return null;
		}

		/// <summary>
		/// The first frame is skipped so that remainingDistance is read only after SetDestination
		/// has taken effect. While the animator speed is 0, as during a pause, the wait holds.
		/// </summary>
		IEnumerator MoveWait()
		{
			yield return null;
			while(agent.remainingDistance > 0f)
			{
				yield return null;

				while(animator.speed == 0f)
					yield return null;
			}
		}

		IEnumerator NotWorking()
		{
			while(true)
			{
				// A candidate is accepted only when all three checks pass: the downward ray within
				// 100 units hits something, the image's four corners at the hit point pass
				// Camera.main.ContainsAll, and the hit's z is above -2.6. Otherwise the next frame
				// tries a new point.
				lastPoint = movableArea.GetRandomPoint(50f);

				RaycastHit hit;
				if(Physics.Raycast(lastPoint, Vector3.down, out hit, 100f)
					&& Camera.main.ContainsAll(imagePoints.GetPoints(hit.point))
					&& hit.point.z > -2.6f)
				{
				}
				else
				{
					yield return null;
					continue;
				}

				animator.SetTrigger(StaffState.Walk.ToString());

				while(!agent.isActiveAndEnabled)
					yield return null;

                agent.SetDestination(hit.point);
				spriteDirection.SetNow(hit.point);

				yield return StartCoroutine(MoveWait());

				animator.SetTrigger(StaffState.Idle.ToString());

				var time = 0f;
				// The limit is checked every frame, so a fever that starts during the wait cuts it
				// to 1 second.
				while(time < (Player.Fever ? feverIdleTime : idleTime))
				{
					yield return null;
					time += Time.deltaTime;
				}
			}
		}

		/// <summary>
		/// Swipes count only once Start has added the agent.
		/// </summary>
		public void OnSwipe()
		{
			if(agent != null)
			{
				OnClick();
			}
		}

		public void OnClick()
		{
			// The clicked flag limits Click and the sound to once per staff, however often it is
			// tapped or swiped.
			if(!clicked)
			{
				Click.SafeInvoke(this);
				clicked = true;

				clickSe.Play();
			}
		}

		bool CheckState(StaffState state)
		{
			return animator.GetCurrentAnimatorStateInfo(0).IsName(state.ToString());
		}

		/// <summary>
		/// Runs from Start after the agent exists. It halts the agent in place, waits up to 5
		/// seconds for the Fail state to begin and up to 5 more for it to end, then raises
		/// FailFinished.
		/// </summary>
		IEnumerator _StartFail()
		{
            agent.SetDestination(transform.position);

			animator.SetTrigger(StaffState.Fail.ToString());

			var time = 0f;
			while(!CheckState(StaffState.Fail) && time < 5f) // 保険
			{
				yield return null;
				time += Time.deltaTime;
			}

			Debug.Log("StaffFail 1: " + CheckState(StaffState.Fail) + " " + time);

			time = 0f;
			while(CheckState(StaffState.Fail) && time < 5f) // 保険
			{
				yield return null;
				time += Time.deltaTime;
			}

			Debug.Log("StaffFail 2: " + CheckState(StaffState.Fail) + " " + time);

			FailFinished.SafeInvoke(this);
		}

		public void StartWorking()
		{
			balloon.gameObject.SetActive(true);
			balloon.sprite = balloons.GetRandomItem();
			balloon.SetNativeSize();

			// Stops the wandering loop before the carry routine begins; Start, if it is still
			// running, goes on and adds the agent that the carry routine waits for.
			StopCoroutine(firstCoroutine);
			StartCoroutine(_StartWorking());
		}

		IEnumerator _StartWorking()
		{
			// Set first so that a Start still in progress skips launching its first routine.
			IsWorkig = true;

			yield return StartCoroutine(WaitSetPosition());

			agent.SetDestination(transform.position);
			animator.SetTrigger(StaffState.Surprise.ToString());

			// Picks the target only after the Surprise animation has moved on to the Carry state.
			while(!animator.GetCurrentAnimatorStateInfo(0).IsName(StaffState.Carry.ToString()))
				yield return null;

			RaycastHit hit;

			while(true)
			{
				lastPoint = movableArea.GetRandomPoint(50f);

				if(Physics.Raycast(lastPoint, Vector3.down, out hit, 100f)
					&& Camera.main.NotContainsAll(imagePoints.GetPoints(hit.point)))
				{
					break;
				}
				else
					yield return null;
			}

            // The carry speed of 5 is neither 1 nor 2, so the fever handlers leave it unchanged.
            agent.speed = 5;
			animator.SetTrigger(StaffState.Carry.ToString());
			agent.SetDestination(hit.point);

			spriteDirection.SetNow(hit.point);

			yield return StartCoroutine(MoveWait());

			// The staff is removed as soon as it reaches the carry target.
			Destroy(gameObject);
		}

		void LateUpdate()
		{
			transform.GetChild(0).transform.rotation = Quaternion.AngleAxis(90f, Vector3.right);
		}

		public void Pause()
		{
			StartCoroutine(_Pause());
		}

		IEnumerator _Pause()
		{
			while(agent == null)
			{
				Debug.LogWarning("Pause wait");
				yield return null;
			}

			// A zero animator speed also holds MoveWait, so routines waiting for arrival stay
			// paused.
			animator.speed = 0f;
            agent.Stop();
			spriteDirection.enabled = false;
		}

		public void Resume()
		{
			StartCoroutine(_Resume());
		}

		IEnumerator _Resume()
		{
			while(agent == null)
			{
				Debug.LogWarning("Resume wait");
				yield return null;
			}

			// Resume sets the animator back to the speed that fever gives.
			animator.speed = Player.Fever ? 2 : 1;
			agent.Resume();
			spriteDirection.enabled = true;
		}

		/// <summary>
		/// Reached only after Start has subscribed, which happens after the agent is added, so
		/// agent is set here.
		/// </summary>
		void HandleUpdateFever (object sender, System.EventArgs e)
		{
			if(Player.Fever)
			{
				animator.speed = 2f;
				// Only the walking speed of 1 is raised; the carry speed of 5 is kept.
				if(agent.speed == 1f)
				{
					agent.speed = 2f;
				}
			}
			else
			{
				animator.speed = 1f;
				if(agent.speed == 2f) 
				{
					agent.speed = 1f;
				}
			}
		}
	}
}
