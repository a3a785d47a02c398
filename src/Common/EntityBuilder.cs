/*
 * Reads an IDataReader row by row into new T objects, copying each non-null column into the public
 * property with the same name. Fill asks FindEmitSetter for a setter per column. On a cache miss,
 * FindEmitSetter emits IL setter delegates for every public property of T at once and caches them
 * in a static dictionary kept per closed type T.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Reflection.Emit;

namespace CommunicationLib.Common
{
    public class EntityBuilder<T>
    {
        /// <summary>
        /// Keys are the type's full name followed by the property name, e.g. type Shop.Order with
        /// property Id gives Shop.OrderId; lookups are case-sensitive.
        /// </summary>
        static ConcurrentDictionary<string, Action<T, object>> m_dicDymFun = new ConcurrentDictionary<string, Action<T, object>>();

        /// <summary>
        /// The emitted method unboxes or casts the value to the setter's parameter type, then calls
        /// the setter. A value type must therefore match exactly: a boxed Int32 passed to an Int64
        /// property throws InvalidCastException.
        /// </summary>
        private static Action<T, object> EmitSetter(string propertyName)
        {
            Type type = typeof(T);
            DynamicMethod method = new DynamicMethod("EmitCallable", null, new[] { type, typeof(object) }, type.Module);
            
            ILGenerator il = method.GetILGenerator();
            // A property with no public setter gets no delegate, so Fill skips its column.
            MethodInfo setter = type.GetMethod("set_" + propertyName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.IgnoreCase);
            if (setter == null) return null;
            ParameterInfo paramInfo = setter.GetParameters()[0];
            LocalBuilder local = il.DeclareLocal(paramInfo.ParameterType, true);
            il.Emit(OpCodes.Ldarg_1);
            if (paramInfo.ParameterType.IsValueType)
            {
                il.Emit(OpCodes.Unbox_Any, paramInfo.ParameterType);
            }
            else
            {
                il.Emit(OpCodes.Castclass, paramInfo.ParameterType);
            }
            il.Emit(OpCodes.Stloc, local);
            il.Emit(OpCodes.Ldarg_0);
            il.Emit(OpCodes.Ldloc, local);
            il.EmitCall(OpCodes.Callvirt, setter, null);
            il.Emit(OpCodes.Ret);
            return method.CreateDelegate(typeof(Action<T, object>)) as Action<T, object>;
        }

        private static Action<T, object> FindEmitSetter(string in_strName)
        {
            Action<T, object> fun = null;
            if (!m_dicDymFun.TryGetValue(in_strName, out fun))//如果字典说找不到方法的话，就用反射获取这个type的全部属性名
            {
                Type type = typeof(T);
                PropertyInfo[] pInfo = type.GetProperties();
                for (int i = 0; i < pInfo.Length; i++)
                {
                    PropertyInfo p = pInfo[i];
                    string strPropertyName = type.FullName + p.Name;
                    m_dicDymFun[strPropertyName] = EmitSetter(p.Name);
                    if (strPropertyName == in_strName) fun = m_dicDymFun[strPropertyName];
                }
            }
            return fun;
        }

        public static IEnumerable<T> Fill(IDataReader in_dataReader)
        {
            string szTypeFullName = typeof(T).FullName;
            while (in_dataReader.Read())
            {
                T obj = Activator.CreateInstance<T>();
                for (int i = 0; i < in_dataReader.FieldCount; i++)
                {
                    Action<T, object> setMethod = FindEmitSetter(szTypeFullName + in_dataReader.GetName(i));
                    // DBNull columns and columns with no matching property are skipped, leaving
                    // the property at its default.
                    if (setMethod != null && !in_dataReader.IsDBNull(i))
                    {
                        setMethod(obj, in_dataReader.GetValue(i));
                    }
                }

                yield return obj;
            }
        }
    }
}
