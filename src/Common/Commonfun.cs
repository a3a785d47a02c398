/*
 * Turns the rows of a DataTable into a lazily produced sequence of new T objects. It gathers the
 * column names once and passes each row, together with those names, to a caller-supplied callback
 * that copies the values in.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Reflection.Emit;

namespace CommunicationLib.Common
{
    public class Commonfun
    {
        private static Action<T, object> EmitSetter<T>(string propertyName)
        {
            Type type = typeof(T);

            DynamicMethod method = new DynamicMethod("EmitCallable", null, new[] { type, typeof(object) }, type.Module);
            ILGenerator il = method.GetILGenerator();
            MethodInfo setter = type.GetMethod("set_" + propertyName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.IgnoreCase);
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

        /// <summary> 
        /// 将DataTable转成对象序列，每行由回调填充一个新对象 
        /// </summary> 
        /// <typeparam name="T"></typeparam> 
        /// <param name="in_dTable"></param> 
        /// <param name="in_funCallback"></param> 
        /// <returns></returns>
        public static IEnumerable<T> DataTableToList<T>(DataTable in_dTable, Action<T, string[], DataRow> in_funCallback)
        {
            // Names are gathered once, in column order, so the callback gets the same array for
            // every row; e.g. columns Id and Name give {"Id", "Name"}.
            string[] asColumnNames = new string[in_dTable.Columns.Count];
            int iIndex = 0;
            foreach (DataColumn column in in_dTable.Columns)
            {
                asColumnNames[iIndex++] = column.ColumnName;
            }

            // Because this is an iterator, nothing runs until the result is enumerated. A null
            // table therefore fails on the first MoveNext rather than at the call, and each new
            // enumeration builds fresh objects.
            foreach (DataRow dRow in in_dTable.Rows)
            {
                // T needs a public parameterless constructor, or Activator throws; a table with
                // three rows yields three objects.
                T obj = Activator.CreateInstance<T>();
                in_funCallback(obj, asColumnNames, dRow);
                yield return obj;
            }
        }
    }
}
