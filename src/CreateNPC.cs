/*
 * Spawns NPCs and then teachers at start points from startPostionList, adds each to the culling
 * group's targets and to the school schedule manager when those exist, and raises createComplate
 * at the end. With isFor true both batches are created at once in loops. Otherwise one NPC appears
 * every createIntavalSec, and the teachers follow at the same pace once the NPC sequence
 * completes. Prefabs are cycled by index modulo the array length.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using UniRx;
using UniRx.Triggers;

public class CreateNPC : SingletonMonoBehaviour<CreateNPC>
{
	/// <summary>
	/// Cycled by index, so with 3 prefabs and createValue 20 the indices run 0,1,2,0,...; an empty
	/// array makes the integer modulo throw.
	/// </summary>
	public GameObject[] npcObjects;
	public GameObject[] npcTeacher;

	public List< Transform> startPostionList;

	public CullingGroupSettingNPC cgs;

	public float createIntavalSec = 5.0f;
	public int createValue = 20;
	public int createTeacherValue = 5;

	/// <summary>
	/// Emits true when the teacher batch is done; on the timed path only when cgs is set.
	/// </summary>
	public Subject<bool> createComplate = new Subject<bool>();


	public void Create(bool isFor = false, string attackNameLock = "")
	{
		// Without cgs the NPCs still spawn, just without culling.
		if(cgs != null) cgs.Init(SingletonMonoBehaviour<ObjectManager>.Instance.camera);

		if(isFor){
			for(int i = 0; i < createValue;i++){
				int index = i % npcObjects.Length;
				Debug.Log(index);
				var npc = Instantiate(npcObjects[index] , startPostionList.RandomAt().position, Quaternion.identity);
				npc.name = string.Format("NPC_{0}", i);
				if(cgs != null){
					cgs.targets.Add(npc.transform);
				}
				if (SingletonMonoBehaviour<SchoolScheduleManager>.instance != null)
				{
					SimpleAI ai = npc.GetComponent<SimpleAI>();

					if (ai != null)
					{
						ai.attackNameLock = attackNameLock;
						SingletonMonoBehaviour<SchoolScheduleManager>.instance.AddAI(ai);
					}
				}
			}

			// Teachers are created synchronously in the same call, so createComplate fires before
			// Create returns.
			CreateTeacher(isFor, attackNameLock);
			return;
		}

		// Interval emits 0,1,2,... every createIntavalSec, the first one interval after the call;
		// Take(createValue) ends it, and the completion callback starts the teachers.
		Observable.Interval(System.TimeSpan.FromSeconds(createIntavalSec)).Take(createValue).Subscribe((x) =>
		{
			int index = (int)x % npcObjects.Length;
			Debug.Log(index);
			var npc = Instantiate(npcObjects[index] , startPostionList.RandomAt().position, Quaternion.identity);
			// x is the emission count, so names run NPC_0, NPC_1, ... as on the loop path.
			npc.name = string.Format("NPC_{0}", x);
			if(cgs != null){
				cgs.targets.Add(npc.transform);
			}
			if (SingletonMonoBehaviour<SchoolScheduleManager>.instance != null)
			{
				SimpleAI ai = npc.GetComponent<SimpleAI>();

				if (ai != null)
				{
					ai.attackNameLock = attackNameLock;
					SingletonMonoBehaviour<SchoolScheduleManager>.instance.AddAI(ai);
				}
			}
		}, () =>
		{
			CreateTeacher(isFor, attackNameLock);
		}).AddTo(this.gameObject);
	}


	public void CreateTeacher(bool isFor = false, string attackNameLock = "")
	{
		if(isFor){
			for(int i = 0; i < createTeacherValue;i++){
				int index = i % npcTeacher.Length;
				Debug.Log(index);
				var npc = Instantiate(npcTeacher[index] , startPostionList.RandomAt().position, Quaternion.identity);
				npc.name = string.Format("TEACHER_{0}", i);
				if(cgs != null){
					cgs.targets.Add(npc.transform);
				}
				if (SingletonMonoBehaviour<SchoolScheduleManager>.instance != null)
				{
					SimpleAI ai = npc.GetComponent<SimpleAI>();

					if (ai != null)
					{
						ai.attackNameLock = attackNameLock;
						SingletonMonoBehaviour<SchoolScheduleManager>.instance.AddAI(ai);
					}
				}
			}

			// ApplyBound runs only after every teacher has been added to the targets.
			if(cgs != null){
				cgs.ApplyBound();
			}else{
				Debug.Log("cgsがない");
			}

			createComplate.OnNext(true);

			return;
		}

		Observable.Interval(System.TimeSpan.FromSeconds(createIntavalSec)).Take(createTeacherValue).Subscribe((x) =>
		{
			int index = (int)x % npcTeacher.Length;
			Debug.Log(index);
			var npc = Instantiate(npcTeacher[index] , startPostionList.RandomAt().position, Quaternion.identity);
			npc.name = string.Format("TEACHER_{0}", x);
			if(cgs != null){
				cgs.targets.Add(npc.transform);
			}
			if (SingletonMonoBehaviour<SchoolScheduleManager>.instance != null)
			{
				SimpleAI ai = npc.GetComponent<SimpleAI>();

				if (ai != null)
				{
					ai.attackNameLock = attackNameLock;
					SingletonMonoBehaviour<SchoolScheduleManager>.instance.AddAI(ai);
				}
			}
		}, () =>
		{
			// Unlike the loop path, createComplate is raised here only when cgs exists.
			if (cgs != null)
			{
				cgs.ApplyBound();
				createComplate.OnNext(true);
			}
		}).AddTo(this.gameObject);
	}
}
