/*
 * A static registry that lets code read and write the main value of a UI component without knowing
 * its concrete type. Getters and setters live in two dictionaries keyed by the pair of component
 * type and value type. Each entry wraps a named property, a named method or a static delegate
 * behind a non-generic Call. Lookups pair the component's GetType() with the requested value type.
 * DefaultTypeRegistration adds built-in UI types once after the first scene loads. Entries
 * registered earlier by other code for the same pairs are kept, because the defaults don't pass
 * canOverride.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Lorrorio.GMF.Flow;
using Lorrorio.GMF.Core;
using System.Linq;

namespace Lorrorio.GMF.Flow
{
  public static class UIConnectors
  {
    /// <summary>
    /// Put at the start of every log message from this class so they can be found in the console.
    /// </summary>
    const string kErrorPrefix = "[Lorrorio.Flow.UIConnectors]";

    /// <summary>
    /// Set once the defaults are registered, so a second call adds nothing and doesn't log a
    /// duplicate warning for every pair.
    /// </summary>
    static bool Registered = false;
    
    /// <summary>
    /// Runs on its own after the first scene loads. The delegate registrations accept only static
    /// methods, so the generic SetAsString is passed as a method group with its type arguments
    /// inferred, e.g. &lt;Text, int&gt;.
    /// </summary>
    [RuntimeInitializeOnLoadMethod(RuntimeInitializeLoadType.AfterSceneLoad)]
    public static void DefaultTypeRegistration()
    {
      if (!Registered)
      {
        RegisterGetValueFromProperty<Text, string>("text");
        RegisterSetValueFromProperty<Text, string>("text");
        // Setting 3.5f on a Text goes through SetAsString, which calls SetValue with "3.5"
        // (formatted in the current culture) and so reaches the <Text, string> property setter.
        RegisterSetValueFromDelegate<Text, int>(SetAsString);
        RegisterSetValueFromDelegate<Text, float>(SetAsString);
        RegisterSetValueFromDelegate<Text, double>(SetAsString);
        // Reads return whatever Texture subclass is assigned, typed as Texture.
        RegisterGetValueFromProperty<RawImage, Texture>("texture");
        // Any other Texture subclass on the RawImage reads as a null Texture2D.
        RegisterGetValueFromDelegate<RawImage, Texture2D>(GetTexture2DFromRawImage);
        RegisterSetValueFromProperty<RawImage, Texture>("texture");
        // Both Texture and Texture2D are registered because keys match value types exactly, so
        // SetValue<Texture2D> would not find the <RawImage, Texture> entry.
        RegisterSetValueFromProperty<RawImage, Texture2D>("texture");
        RegisterGetValueFromProperty<Image, Sprite>("sprite");
        RegisterSetValueFromProperty<Image, Sprite>("sprite");
        RegisterGetValueFromProperty<Toggle, bool>("isOn");
        RegisterSetValueFromProperty<Toggle, bool>("isOn");
        RegisterGetValueFromProperty<Slider, float>("value");
        RegisterSetValueFromProperty<Slider, float>("value");

        Registered = true;
      }
    }
    
    /// <summary>
    /// Holds at most one setter per (component type, value type) pair, and an entry is replaced
    /// only when a registration passes canOverride.
    /// </summary>
    static Dictionary<TypePairKey, SetValueDelegateBase> TypePairToSetValueDelegate = new Dictionary<TypePairKey, SetValueDelegateBase>();
    static Dictionary<TypePairKey, GetValueDelegateBase> TypePairToGetValueDelegate = new Dictionary<TypePairKey, GetValueDelegateBase>();
    
    // SetValueFrom *, however mapping the set delegate/method to ui behaviour
    
    abstract class SetValueDelegateBase
    {
      /// <summary>
      /// Erases the generic types so setters of different types can share one dictionary. The
      /// subclasses cast from and value back to the registered types, and those casts throw if the
      /// types don't match.
      /// </summary>
      public abstract void Call(object from, object value);
    }
    /// <summary>
    /// Writes through a property found by the name given at registration.
    /// </summary>
    class SetValueWithProperty<TUIBehaviour, TValue> : SetValueDelegateBase
      where TUIBehaviour : UIBehaviour
    {
      public SetPropertyDelegate<TUIBehaviour, TValue> del;
      
      public override void Call(object from, object value)
      {
        del.Set((TUIBehaviour)from, (TValue)value);
      }
    }
    /// <summary>
    /// Calls a method found by the name given at registration, passing the value as its argument.
    /// </summary>
    class SetValueWithMethod<TUIBehaviour, TValue> : SetValueDelegateBase
      where TUIBehaviour : UIBehaviour
    {
      public ActionMethodDelegate<TUIBehaviour, TValue> del;
      
      public override void Call(object from, object value)
      {
        del.Call((TUIBehaviour)from, (TValue)value);
      }
    }
    /// <summary>
    /// Calls a static delegate that receives the component and the value.
    /// </summary>
    class SetValueWithDelegate<TUIBehaviour, TValue> : SetValueDelegateBase
      where TUIBehaviour : UIBehaviour
    {
      public SetValueDelegate<TUIBehaviour, TValue> del;
      
      public override void Call(object from, object value)
      {
        del((TUIBehaviour)from, (TValue)value);
      }
    }
    
    /// <summary>
    /// The delegate type taken by RegisterSetValueFromDelegate; its target must be a static method.
    /// </summary>
    public delegate void SetValueDelegate<TUIBehaviour, TValue>(TUIBehaviour uiBehaviour, TValue value) where TUIBehaviour : UIBehaviour;
    
    public static void RegisterSetValueFromDelegate<TUIBehaviour, TValue>(SetValueDelegate<TUIBehaviour, TValue> setter, bool canOverride = false)
      where TUIBehaviour : UIBehaviour
    {
      // A non-null Target means the delegate is bound to an object instance. Such delegates are
      // rejected with an error and nothing is registered.
      if (setter.Target != null)
      {
        Debug.LogErrorFormat("{0} Cannot create a set value delegate from an instance method", kErrorPrefix);
        return;
      }
      
      var item = new SetValueWithDelegate<TUIBehaviour, TValue>()
      {
        del = setter
      };
      
      RegisterSetValueImpl<TUIBehaviour, TValue>(item, canOverride);
    }
    
    // Allow this method signature to select the method with that name on the UIBehaviour entirely
    public static void RegisterSetValueFromMethod<TUIBehaviour, TValue>(string methodName, bool canOverride = false)
      where TUIBehaviour : UIBehaviour
    {
      var item = new SetValueWithMethod<TUIBehaviour, TValue>()
      {
        del = new ActionMethodDelegate<TUIBehaviour, TValue>(methodName)
      };
      
      RegisterSetValueImpl<TUIBehaviour, TValue>(item, canOverride);
    }
    
    // Allow this method signature to select the getter/setter with the given name on the UIBehaviour entirely
    public static void RegisterSetValueFromProperty<TUIBehaviour, TValue>(string propertyName, bool canOverride = false)
      where TUIBehaviour : UIBehaviour
    {
      var item = new SetValueWithProperty<TUIBehaviour, TValue>()
      {
        del = new SetPropertyDelegate<TUIBehaviour, TValue>(propertyName)
      };
      
      RegisterSetValueImpl<TUIBehaviour, TValue>(item, canOverride);
    }
    
    /// <summary>
    /// Removes the setter for exactly the pair &lt;TUIBehaviour, TValue&gt;. Removing a pair that
    /// isn't there only logs a warning and changes nothing.
    /// </summary>
    public static void UnregisterSetValue<TUIBehaviour, TValue>()
      where TUIBehaviour : UIBehaviour
    {
      var key = ConstructKey<TUIBehaviour, TValue>();
      
      // Generate a warning if it isn't there
      if (!TypePairToSetValueDelegate.Remove(key))
      {
        Debug.LogWarningFormat("{0} Could not unregister the value setter for <{1}, {2}>, since it wasn't registered.",
          kErrorPrefix, key.First.Name, key.Second.Name);
      }
    }
    
    // GetValueFrom *, however mapping the get delegate/method to ui behaviour
    
    abstract class GetValueDelegateBase
    {
      /// <summary>
      /// Returns the result through an out object, so a value-type result is boxed here and unboxed
      /// by the cast in GetValue.
      /// </summary>
      public abstract void Call(object from, out object value);
    }
    class GetValueFromProperty<TUIBehaviour, TValue> : GetValueDelegateBase
      where TUIBehaviour : UIBehaviour
    {
      public GetPropertyDelegate<TUIBehaviour, TValue> del;
      
      public override void Call(object from, out object value)
      {
        value = del.Get((TUIBehaviour)from);
      }
    }
    class GetValueFromMethod<TUIBehaviour, TValue> : GetValueDelegateBase
      where TUIBehaviour : UIBehaviour
    {
      public FuncMethodDelegate<TUIBehaviour, TValue> del;
      
      public override void Call(object from, out object value)
      {
        value = del.Call((TUIBehaviour)from);
      }
    }
    class GetValueFromDelegate<TUIBehaviour, TValue> : GetValueDelegateBase
      where TUIBehaviour : UIBehaviour
    {
      public GetValueDelegate<TUIBehaviour, TValue> del;
      
      public override void Call(object from, out object value)
      {
        value = del((TUIBehaviour)from);
      }
    }
    
    /// <summary>
    /// The delegate type taken by RegisterGetValueFromDelegate; like the setter delegate, it must
    /// be static.
    /// </summary>
    public delegate TReturnValue GetValueDelegate<TUIBehaviour, TReturnValue>(TUIBehaviour uiBehaviour) where TUIBehaviour : UIBehaviour;
    
    public static void RegisterGetValueFromDelegate<TUIBehaviour, TValue>(GetValueDelegate<TUIBehaviour, TValue> getter, bool canOverride = false)
      where TUIBehaviour : UIBehaviour
    {
      // The same instance-method rejection as for setters.
      if (getter.Target != null)
      {
        Debug.LogErrorFormat("{0} Cannot create a get value delegate from an instance method", kErrorPrefix);
        return;
      }
      
      var item = new GetValueFromDelegate<TUIBehaviour, TValue>()
      {
        del = getter
      };
      
      RegisterGetValueImpl<TUIBehaviour, TValue>(item, canOverride);
    }
    
    // Allow this method signature to select the method with that name on the UIBehaviour entirely
    public static void RegisterGetValueFromMethod<TUIBehaviour, TValue>(string methodName, bool canOverride = false)
      where TUIBehaviour : UIBehaviour
    {
      var item = new GetValueFromMethod<TUIBehaviour, TValue>()
      {
        del = new FuncMethodDelegate<TUIBehaviour, TValue>(methodName)
      };
      
      RegisterGetValueImpl<TUIBehaviour, TValue>(item, canOverride);
    }
    
    // Allow this method signature to select the getter/setter with the given name on the UIBehaviour entirely
    public static void RegisterGetValueFromProperty<TUIBehaviour, TValue>(string propertyName, bool canOverride = false)
      where TUIBehaviour : UIBehaviour
    {
      var item = new GetValueFromProperty<TUIBehaviour, TValue>()
      {
        del = new GetPropertyDelegate<TUIBehaviour, TValue>(propertyName)
      };
      
      RegisterGetValueImpl<TUIBehaviour, TValue>(item, canOverride);
    }
    
    /// <summary>
    /// A missing pair only logs a warning.
    /// </summary>
    public static void UnregisterGetValue<TUIBehaviour, TValue>()
      where TUIBehaviour : UIBehaviour
    {
      var key = ConstructKey<TUIBehaviour, TValue>();
      
      // Generate a warning if it isn't there
      if (!TypePairToGetValueDelegate.Remove(key))
      {
        Debug.LogWarningFormat("{0} Could not unregister the value getter for <{1}, {2}>, since it wasn't registered.",
          kErrorPrefix, key.First.Name, key.Second.Name);
      }
    }
    
    // TryGetValue helper method; interacts with the UIConnectors system only
    public static bool TryGetValue<TValue>(UIBehaviour uiBehaviour, out TValue value)
    {
      // When the component is null or has no matching getter, returns false with default(TValue)
      // and logs nothing, unlike GetValue.
      if (CanGetValueOf<TValue>(uiBehaviour))
      {
        value = GetValue<TValue>(uiBehaviour);
        return true;
      }
      
      value = default(TValue);
      
      return false;
    }
    
    // TrySetValue helper method; interacts with the UIConnectors system only
    public static bool TrySetValue<TValue>(UIBehaviour uiBehaviour, TValue value)
    {
      // True means a setter ran. When no setter matches, no warning is logged.
      if (CanValueBeSetFrom<TValue>(uiBehaviour))
      {
        SetValue<TValue>(uiBehaviour, value);
        return true;
      }
      
      return false;
    }
    
    public static bool CanValueBeSetFrom<TValue>(UIBehaviour uiBehaviour)
    {
      // Safety check
      if (uiBehaviour == null) return false;
    
      // The key uses the runtime type, so a Text passed as a UIBehaviour still matches <Text,
      // string>.
      return TypePairToSetValueDelegate.ContainsKey(ConstructKey<TValue>(uiBehaviour));
    }
    
    public static bool CanGetValueOf<TValue>(UIBehaviour uiBehaviour)
    {
      // Safety check
      if (uiBehaviour == null) return false;
    
      return TypePairToGetValueDelegate.ContainsKey(ConstructKey<TValue>(uiBehaviour));
    }
    
    /// <summary>
    /// A null component logs at info level and returns, and a missing setter logs a warning.
    /// Neither case throws, so callers can't tell whether the value was written; TrySetValue
    /// reports that.
    /// </summary>
    public static void SetValue<TValue>(UIBehaviour uiBehaviour, TValue value)
    {
      // Safety check
      if (uiBehaviour == null)
      {
        Debug.LogFormat("{0} Could not set value for a UIBehaviour-derived field, since it is null.", kErrorPrefix);
        return;
      }
      
      var key = ConstructKey<TValue>(uiBehaviour);
      
      if (TypePairToSetValueDelegate.TryGetValue(key, out var del))
      {
        del.Call(uiBehaviour, value);
      }
      else
      {
        Debug.LogWarningFormat("{0} Could not set the value because there is no setter registered for <{1}, {2}>.",
          kErrorPrefix, key.First.Name, key.Second.Name);
      }
    }
    
    /// <summary>
    /// defaultValue is returned when the component is null or no getter is registered. For example,
    /// GetValue&lt;float&gt;(toggle, -1) returns -1 because a Toggle has only a bool getter by
    /// default.
    /// </summary>
    public static TValue GetValue<TValue>(UIBehaviour uiBehaviour, TValue defaultValue = default(TValue))
    {
      // Safety check
      if (uiBehaviour == null)
      {
        Debug.LogFormat("{0} Could not get value from a UIBehaviour-derived field, since it is null.", kErrorPrefix);
        return defaultValue;
      }
      
      var key = ConstructKey<TValue>(uiBehaviour);
      
      if (TypePairToGetValueDelegate.TryGetValue(key, out var del))
      {
        object val;
        del.Call(uiBehaviour, out val);
        
        // The key lookup ensured the getter was registered for this same TValue, so the boxed
        // result unboxes to TValue.
        return (TValue)val;
      }
      else
      {
        Debug.LogWarningFormat("{0} Could not get the {2} value because there is no getter registered for <{1}, {2}>.",
          kErrorPrefix, key.First.Name, key.Second.Name);
      }
      
      return defaultValue;
    }
    
    // Some internal helper set methods to default to
    
    public static void SetAsString<TUIBehaviour, TValue>(TUIBehaviour uiBehaviour, TValue value)
      where TUIBehaviour : UIBehaviour
    {
      // Type inference picks the string overload of SetValue, so this call goes to the setter
      // registered for the component's runtime type and string, not back into SetAsString.
      SetValue(uiBehaviour, value.ToString());
    }

    // Support for the internal helper methods
    
    static void RegisterSetValueImpl<TUIBehaviour, TValue>(SetValueDelegateBase setter, bool canOverride)
      where TUIBehaviour : UIBehaviour
    {
      // The key comes from the static generic types, while lookups build the same key from an
      // instance's runtime type.
      var key = ConstructKey<TUIBehaviour, TValue>();
      
      // A duplicate without canOverride keeps the existing setter and logs a warning. With
      // canOverride, the new setter replaces it, also with a warning.
      if (TypePairToSetValueDelegate.ContainsKey(key))
      {
        if (!canOverride)
        {
          Debug.LogWarningFormat("{0} Error: trying to set a value setter for <{1}, {2}> to the UIConnectors, but one already exists and this one is not set to override.", kErrorPrefix, typeof(TUIBehaviour).Name, typeof(TValue).Name);
          return;
        }

        Debug.LogWarningFormat("{0} Overriding the value setter for <{1}, {2}>.", kErrorPrefix, typeof(TUIBehaviour).Name, typeof(TValue).Name);
      }

      // The indexer adds a new entry or replaces an existing one.
      TypePairToSetValueDelegate[key] = setter;
    }
    /// <summary>
    /// Mirrors RegisterSetValueImpl for the getter dictionary, with the same duplicate and override
    /// rules.
    /// </summary>
    static void RegisterGetValueImpl<TUIBehaviour, TValue>(GetValueDelegateBase getter, bool canOverride)
      where TUIBehaviour : UIBehaviour
    {
      var key = ConstructKey<TUIBehaviour, TValue>();
      
      if (TypePairToGetValueDelegate.ContainsKey(key))
      {
        if (!canOverride)
        {
          Debug.LogWarningFormat("{0} Error: trying to set a value getter for <{1}, {2}> to the UIConnectors, but one already exists and this one is not set to override.", kErrorPrefix, typeof(TUIBehaviour).Name, typeof(TValue).Name);
          return;
        }

        Debug.LogWarningFormat("{0} Overriding the value getter for <{1}, {2}>.", kErrorPrefix, typeof(TUIBehaviour).Name, typeof(TValue).Name);
      }

      TypePairToGetValueDelegate[key] = getter;
    }
    
    // To construct the key
    
    static TypePairKey ConstructKey<TUIBehaviour, TValue>()
      where TUIBehaviour : UIBehaviour
    {
      return new TypePairKey(typeof(TUIBehaviour), typeof(TValue));
    }
    
    static TypePairKey ConstructKey<TValue>(UIBehaviour behaviour)
    {
      return new TypePairKey(behaviour.GetType(), typeof(TValue));
    }
    
    static TypePairKey ConstructKey<TValue>(UIBehaviour behaviour, TValue value)
    {
      return new TypePairKey(behaviour.GetType(), value.GetType());
    }
    
    // Helper methods:
    
    static Texture2D GetTexture2DFromRawImage(RawImage ri)
    {
      // Also gives null, without throwing, when no texture is assigned.
      return ri.texture as Texture2D;
    }
  }
}
