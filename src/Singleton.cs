/*
 * Lazily creates one shared instance of T on first access to Instance, checking again inside a
 * lock on staticSyncRoot before creating it.
 */
using System;


public class Singleton<T> where T : Singleton<T>, new() {
    protected static readonly object staticSyncRoot = new object();

    private static T instance = (T)null;

    public Singleton() {
    }

    public static T Instance {
        get {
            if (instance == null) {
                lock (staticSyncRoot) {
                    if (instance == null) {
                        instance = Activator.CreateInstance<T>();
                    }
                }
            }
            return instance;
        }
    }
}
