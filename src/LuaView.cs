/*
 * Binds a UI GameObject to the Lua table named by name, forwarding show, hide, back and message
 * events to that table's functions. Construction calls Init with the transform and this view, then
 * Adaptive. Functions are looked up once and cached. Dispose releases them and destroys the
 * GameObject, after which the view must not be used.
 */
using System;
using System.Collections.Generic;
using LuaInterface;
using UnityEngine;

public class LuaView : IMessage
{
    private string name;            //脚本名
    private UILayer layer;          //层级
    private bool isFull;            //是否不透明
    private GameObject mGameObject; //UI节点
    private LuaState lua;
    //存储脚本的方法
    private Dictionary<string, LuaFunction> funcDic;

    public LuaView(string name, UILayer layer, bool isFull, GameObject obj)
    {
        this.name = name;
        this.layer = layer;
        this.isFull = isFull;
        this.mGameObject = obj;
        lua = LuaManager.instance.Lua;
        funcDic = new Dictionary<string, LuaFunction>();
        CallFunc("Init", mGameObject.transform, this);
        CallFunc("Adaptive");
    }

    //显示界面
    [NoToLua]
    public void Showing(params object[] data)
    {
        if (mGameObject != null)
        {
            mGameObject.SetActive(true);
            // data is passed as the argument array itself, so Show receives each element as its
            // own argument.
            CallFunc("Show", data);
        }
    }

    //隐藏界面
    [NoToLua]
    public void Hiding()
    {
        if (mGameObject != null)
        {
            // Hide runs while the GameObject is still active.
            CallFunc("Hide");
            mGameObject.SetActive(false);
        }
    }

    //返回上个界面
    [NoToLua]
    public void Back()
    {
        CallFunc("Back");
    }

    //释放界面
    [NoToLua]
    public void Dispose()
    {
        if (funcDic != null)
        {
            foreach (LuaFunction func in funcDic.Values)
            {
                func.Dispose();
            }
            funcDic.Clear();
            funcDic = null;
        }
        lua = null;
        if (mGameObject != null)
        {
            UnityEngine.Object.DestroyImmediate(mGameObject, true);
            mGameObject = null;
        }
    }

    //接收信息
    [NoToLua]
    public void RecvMsg(int cmd, params object[] data)
    {
        // Here the array becomes one argument: RecvMsg(5, 1, "a") calls Lua with 5 and the array
        // {1, "a"}.
        CallFunc("RecvMsg", cmd, data);
    }

    [NoToLua]
    public UILayer Layer
    {
        get { return layer; }
    }

    [NoToLua]
    public bool IsFull
    {
        get { return isFull; }
    }

    //执行Lua方法
    //1、已经记录Func先从缓存取，2、没有记录下来从Lua获取
    private void CallFunc(string funcName, params object[] data)
    {
        LuaFunction func;
        if (funcDic.TryGetValue(funcName, out func))
        {
            func.Call(data);
            return;
        }
        // A function missing from Lua is not cached, so it is looked up again on every call.
        func = lua.GetFunction(name + "." + funcName, true);
        if (func != null)
        {
            funcDic.Add(funcName, func);
            func.Call(data);
        }
    }

}
