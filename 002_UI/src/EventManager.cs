/*
 * Global event bus. Listeners are GameObjects registered under a handler interface type, and
 * TriggerEvent runs a callback, through Unity's ExecuteEvents, on each component of every
 * registered object that implements that interface. Awake keeps the object alive across scene
 * loads, publishes it as FF.GameInst.EventManager and creates the listener map, so the other calls
 * need Awake to have run first.
 */
using System;
using System.Linq;
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.EventSystems;

public class EventManager : MonoBehaviour
{
    /// Event manager provides supports for sending and receiving global events;
    private Dictionary<Type, List<GameObject>> _listenersDic;

    void Awake()
    {
        DontDestroyOnLoad(gameObject);
        FF.GameInst.EventManager = this;

        Init();
    }
    private void Init()
    {
        if (_listenersDic == null)
        {
            _listenersDic = new Dictionary<Type, List<GameObject>>();
        }
    }
    /// <summary>
    /// 主动Reset，一般用于启动时、切换用户时，以保证消息投递不会发生意外
    /// </summary>
    public void Reset()
    {
        // Drops every registration of every type; listeners must call StartListening again.
        _listenersDic.Clear();
    }
    public void StartListening<T>(GameObject listener) where T : IEventSystemHandler
    {
        if (!_listenersDic.ContainsKey(typeof(T)))
        {
            _listenersDic.Add(typeof(T), new List<GameObject>());
        }
        _listenersDic[typeof(T)].Add(listener);
    }
    public void StopListening<T>(GameObject listener) where T : IEventSystemHandler
    {
        if (!IsListening<T>(listener))
        {
            return;
        }

        _listenersDic[typeof(T)].Remove(listener);
    }
    public bool IsListening<T>(GameObject listener) where T : IEventSystemHandler
    {
        return _listenersDic.ContainsKey(typeof(T)) && _listenersDic[typeof(T)].Contains(listener);
    }
    /// <summary>
    /// <T>代表监听的类型
    /// </summary>
    /// <param name="functor"></param>
    /// <typeparam name="T"></typeparam>
    public void TriggerEvent<T>(ExecuteEvents.EventFunction<T> functor) where T : IEventSystemHandler
    {
        if (!_listenersDic.ContainsKey(typeof(T)))
        {
            return;
        }

        // 在主线程中，从 EventBus 中反注册某个观察者时，可能会导致 ConcurrentModificationException
        var snapshot = new List<GameObject>(_listenersDic[typeof(T)]);
        foreach (var listener in snapshot)
        {
            // eventData is passed as null, so functors must not rely on it.
            ExecuteEvents.Execute(listener, null, functor);
        }
    }
}
