/*
 * Keeps a single shared table of timers keyed by increasing ids, each measuring game time since
 * its start minus the time spent paused. Callers create a timer, call TimeStart, may alternate
 * TimePause and TimeContinue, read GetTime and finally remove it. Calls with an unknown id do
 * nothing or return zero.
 */
using UnityEngine;
using System.Collections.Generic;

// 带暂停功能的计时器

public class ActiveTimeCounter
{
    //内嵌类
    private class TimeCounter
    {
        public float startTime;
        public float endTime;
        /// <summary>
        /// Total seconds spent paused in earlier pauses; an endTime of zero means the timer is
        /// running.
        /// </summary>
        public float pauseTime;
        public TimeCounter()
        {

        }
    }


    //计时器id
    private uint _timeId;
    //计时器集合<计时器id,计时器数据>
    private Dictionary<uint, TimeCounter> _dicTimeCounter;
    //构造函数，唯一实例对象
    private ActiveTimeCounter()
    {
        _dicTimeCounter = new Dictionary<uint, TimeCounter>();
    }

    static readonly ActiveTimeCounter _inst = new ActiveTimeCounter();
    public static ActiveTimeCounter inst
    {
        get
        {
            return _inst;
        }
    }

    //创建计时器
    public uint CreateTimeCounter()
    {
        _timeId++;
        _dicTimeCounter.Add(_timeId, new TimeCounter());
        return _timeId;
    }
    //移除计时器
    public void RemoveTimeCounter(uint timeId)
    {
        _dicTimeCounter.Remove(timeId);
    }
    //获取计时
    public float GetTime(uint timeId)
    {
        TimeCounter data;
        if (_dicTimeCounter.TryGetValue(timeId, out data))
        {
            // While paused, time is frozen at endTime, so for a start at 10, a pause from 12 to 15
            // and a read at 20 the result is 20 - 10 - 3 = 7.
            float tmpTime = data.endTime == 0 ? Time.time : data.endTime;
            return tmpTime - data.startTime - data.pauseTime;
        }
        return 0;
    }
    //计时开始
    public void TimeStart(uint timeId)
    {
        TimeCounter data;
        if (_dicTimeCounter.TryGetValue(timeId, out data))
        {
            data.startTime = Time.time;
            data.endTime = 0;
            data.pauseTime = 0;
        }
    }
    //计时暂定
    public void TimePause(uint timeId)
    {
        TimeCounter data;
        if (_dicTimeCounter.TryGetValue(timeId, out data))
        {
            if (data.endTime != 0)
            {
                return;
            }
            data.endTime = Time.time;
         
        }
    }
    //计时继续（从暂定继续）
    public void TimeContinue(uint timeId)
    {
        TimeCounter data;
        if (_dicTimeCounter.TryGetValue(timeId, out data))
        {
            if (data.endTime == 0)
            {
                return;
            }
            // Adds the length of this pause, then clears endTime so the timer runs again.
            data.pauseTime =data.pauseTime+ (Time.time - data.endTime);
            data.endTime = 0;
        }
    }

}
