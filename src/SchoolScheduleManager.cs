using System.Collections.Generic;
using UnityEngine;
using DarkTonic.MasterAudio;

/// <summary>
/// The school's timetable. A school clock runs from clockMinutes at minutesPerSecond; when an event
/// starts, every registered student (or teacher, per isTeacher) is sent to a free school object of
/// its eventType; when it ends they are released back to walking.
/// </summary>
public class SchoolScheduleManager : SingletonMonoBehaviour<SchoolScheduleManager>
{
    public List<SchoolScheduleData> scheduleList = new List<SchoolScheduleData>();

    // School clock in minutes since midnight.
    public float clockMinutes = 8 * 60;
    public float minutesPerSecond = 1f;

    List<SimpleAI> aiList = new List<SimpleAI>();

    public void AddAI(SimpleAI ai)
    {
        if (!aiList.Contains(ai))
        {
            aiList.Add(ai);
        }
    }

    void Update()
    {
        clockMinutes += Time.deltaTime * minutesPerSecond;
        aiList.RemoveAll(x => x == null);

        foreach (SchoolScheduleData ev in scheduleList)
        {
            float start = ev.startHour * 60 + ev.startMin;
            float end = ev.endHour * 60 + ev.endMin;
            if (ev.eventState == SchoolScheduleData.SchoolScheduleType.IDLE && clockMinutes >= start && clockMinutes < end)
            {
                ev.eventState = SchoolScheduleData.SchoolScheduleType.PLAY;
                PlaySound(ev.startSoundName);
                ForEachAI(ev, ai => ai.AddSchoolQueue(ev.eventType));
            }
            else if (ev.eventState == SchoolScheduleData.SchoolScheduleType.PLAY && clockMinutes >= end)
            {
                ev.eventState = SchoolScheduleData.SchoolScheduleType.END;
                PlaySound(ev.endSoundName);
                ForEachAI(ev, ai => {
                    if (ai.targetPointItem != null && ai.targetPointItem.itemType == ev.eventType)
                    {
                        ai.targetPointItem.isFree = true;
                        ai.ResetTargetItem();
                        ai.EndEventAction();
                    }
                });
            }
        }
    }

    void ForEachAI(SchoolScheduleData ev, System.Action<SimpleAI> action)
    {
        // The dead keep out of every event.
        aiList.FindAll(x => x.isTeacher == ev.isTeacher && x.currentState != SimpleAI.STATE.DEAD).ForEach(action);
    }

    void PlaySound(string soundName)
    {
        if (!string.IsNullOrEmpty(soundName))
        {
            MasterAudio.PlaySound(soundName);
        }
    }
}
