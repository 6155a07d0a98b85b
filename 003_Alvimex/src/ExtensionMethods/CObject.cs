/*
 * Extension methods turn a boxed value into a nullable typed value. Each method first maps null
 * and DBNull to null (or, in ToSafeType, to the caller's default). It then matches the exact
 * runtime type against a fixed list, and any other type, strings included, gives null because
 * nothing is parsed. Narrowing numeric casts run in checked context or through decimal conversion,
 * and a caught OverflowException becomes null, so 70000 gives null as an Int16 while 3.9 truncates
 * to 3. ToSafeType only unboxes or casts, so a boxed Int32 requested as Int64 returns the default.
 */
using System;

namespace Alvimex.ExtensionMethods
{
    /// <summary>
    /// 类型转换真的很容易崩溃
    ///  转换遇到特殊情况，加【类型.关键字 不要用微软提供的函数！！
    /// </summary>
    public static class CObject
    {
        /// <summary>
        /// 将值转换为字符串
        /// </summary>
        /// <param name="Object">值对象</param>
        /// <returns>安全的字符串</returns>
        public static String ToSafeString(this Object Object)
        {
            // A null reference gives null rather than an empty string, the same as every other
            // converter in this class. Callers must still check the result before using it.
            if (Object == null) return null;
            // DBNull is tested separately because its own ToString returns an empty string.
            // Mapping it to null keeps a database null distinct from a stored empty text.
            if (Object is DBNull) return null;
            // Every other value goes through its own ToString, so the text follows that type's
            // formatting and the current culture. For example, a Double 1.5 can come out as "1,5"
            // under a culture whose decimal separator is a comma.
            return Object.ToString();
        }
        /// <summary>
        /// 将值转换为Bool类型值
        /// </summary>
        /// <param name="Object">值对象</param>
        /// <returns>安全的Bool类型值</returns>
        public static Boolean? ToSafeBool(this Object Object)
        {
            //Null值
            if (Object == null) return null;
            //数据库NULL
            if (Object is DBNull) return null;

            //普通Bool
            if (Object is Boolean) return (Boolean)Object;
            //Int
            if (Object is Int32) return (Int32)Object != 0;
            //Int16
            if (Object is Int16) return (Int16)Object != 0;
            //Int64
            if (Object is Int64) return (Int64)Object != 0;

            //无法处理
            return null;
        }
        /// <summary>
        /// 将值转换为Short类型值
        /// </summary>
        /// <param name="Object">值对象</param>
        /// <returns>安全的Short类型值</returns>
        public static Int16? ToSafeInt16(this Object Object)
        {
            //Null值
            if (Object == null) return null;
            //数据库NULL
            if (Object is DBNull) return null;

            //普通整数
            if (Object is Int32) try { return checked((Int16)((Int32)Object)); } catch (OverflowException) { return null; }
            //Int16
            if (Object is Int16) return (Int16)Object;
            //Int64
            if (Object is Int64) try { return checked((Int16)((Int64)Object)); } catch (OverflowException) { return null; }
            //Single
            if (Object is Single) try { return checked((Int16)((Single)Object)); } catch (OverflowException) { return null; }
            //Doubel
            if (Object is Double) try { return checked((Int16)((Double)Object)); } catch (OverflowException) { return null; }
            //Decimal
            if (Object is Decimal) try { return (Int16)((Decimal)Object); } catch (OverflowException) { return null; }

            //无法处理
            return null;
        }
        /// <summary>
        /// 将值转换为Integer类型值
        /// </summary>
        /// <param name="Object">值对象</param>
        /// <returns>安全的Integer类型值</returns>
        public static Int32? ToSafeInt32(this Object Object)
        {
            //Null值
            if (Object == null) return null;
            //数据库NULL
            if (Object is DBNull) return null;

            //普通整数
            if (Object is Int32) return (Int32)Object;
            //Int16
            if (Object is Int16) return (Int32)((Int16)Object);
            //Int64
            if (Object is Int64) try { return checked((Int32)((Int64)Object)); } catch (OverflowException) { return null; }
            //Single
            if (Object is Single) try { return checked((Int32)((Single)Object)); } catch (OverflowException) { return null; }
            //Doubel
            if (Object is Double) try { return checked((Int32)((Double)Object)); } catch (OverflowException) { return null; }
            //Decimal
            if (Object is Decimal) try { return (Int32)((Decimal)Object); } catch (OverflowException) { return null; }

            //无法处理
            return null;
        }
        /// <summary>
        /// 将值转换为Long类型值
        /// </summary>
        /// <param name="Object">值对象</param>
        /// <returns>安全的Long类型值</returns>
        public static Int64? ToSafeInt64(this Object Object)
        {
            //Null值
            if (Object == null) return null;
            //数据库NULL
            if (Object is DBNull) return null;

            //普通整数
            if (Object is Int32) return (Int64)((Int32)Object);
            //Int16
            if (Object is Int16) return (Int64)((Int16)Object);
            //Int64
            if (Object is Int64) return (Int64)Object;
            //Single
            if (Object is Single) try { return checked((Int64)((Single)Object)); } catch (OverflowException) { return null; }
            //Doubel
            if (Object is Double) try { return checked((Int64)((Double)Object)); } catch (OverflowException) { return null; }
            //Decimal
            if (Object is Decimal) try { return (Int64)((Decimal)Object); } catch (OverflowException) { return null; }

            //无法处理
            return null;
        }
        /// <summary>
        /// 将值转换为Single类型值
        /// </summary>
        /// <param name="Object">值对象</param>
        /// <returns>安全的Single类型值</returns>
        public static Single? ToSafeSingle(this Object Object)
        {
            //Null值
            if (Object == null) return null;
            //数据库NULL
            if (Object is DBNull) return null;

            //普通整数
            if (Object is Int32) return (Single)((Int32)Object);
            //Int16
            if (Object is Int16) return (Single)((Int16)Object);
            //Int64
            if (Object is Int64) return (Single)((Int64)Object);
            //Single
            if (Object is Single) return (Single)Object;
            //Doubel
            if (Object is Double) return (Single)((Double)Object);
            //Decimal
            if (Object is Decimal) return (Single)((Decimal)Object);

            //无法处理
            return null;
        }
        /// <summary>
        /// 将值转换为Double类型值
        /// </summary>
        /// <param name="Object">值对象</param>
        /// <returns>安全的Double类型值</returns>
        public static Double? ToSafeDouble(this Object Object)
        {
            //Null值
            if (Object == null) return null;
            //数据库NULL
            if (Object is DBNull) return null;

            //普通整数
            if (Object is Int32) return (Double)((Int32)Object);
            //Int16
            if (Object is Int16) return (Double)((Int16)Object);
            //Int64
            if (Object is Int64) return (Double)((Int64)Object);
            //Single
            if (Object is Single) return (Double)((Single)Object);
            //Doubel
            if (Object is Double) return (Double)Object;
            //Decimal
            if (Object is Decimal) return (Double)((Decimal)Object);

            //无法处理
            return null;
        }
        /// <summary>
        /// 将值转换为Decimal类型值
        /// </summary>
        /// <param name="Object">值对象</param>
        /// <returns>安全的Decimal类型值</returns>
        public static Decimal? ToSafeDecimal(this Object Object)
        {
            //Null值
            if (Object == null) return null;
            //数据库NULL
            if (Object is DBNull) return null;

            //普通整数
            if (Object is Int32) return (Decimal)((Int32)Object);
            //Int16
            if (Object is Int16) return (Decimal)((Int16)Object);
            //Int64
            if (Object is Int64) return (Decimal)((Int64)Object);
            //Single
            if (Object is Single) try { return (Decimal)((Single)Object); } catch (OverflowException) { return null; }
            //Doubel
            if (Object is Double) try { return (Decimal)((Double)Object); } catch (OverflowException) { return null; }
            //Decimal
            if (Object is Decimal) return (Decimal)Object;

            //无法处理
            return null;
        }
        /// <summary>
        /// 将值转换为DateTime类型值
        /// </summary>
        /// <param name="Object">值对象</param>
        /// <returns>安全的DateTime类型值</returns>
        public static DateTime? ToSafeDateTime(this Object Object)
        {
            //Null值
            if (Object == null) return null;
            //数据库NULL
            if (Object is DBNull) return null;

            //正常时间类型
            if (Object is DateTime) return (DateTime)Object;

            //无法处理
            return null;
        }
        /// <summary>
        /// 将值转换为TimeSpan类型值
        /// </summary>
        /// <param name="Object">值对象</param>
        /// <returns>安全的TimeSpan类型值</returns>
        public static TimeSpan? ToSafeTimeSpan(this Object Object)
        {
            //Null值
            if (Object == null) return null;
            //数据库NULL
            if (Object is DBNull) return null;

            //正常时间跨度
            if (Object is TimeSpan) return (TimeSpan)Object;
            //正常时间类型
            if (Object is DateTime) return ((DateTime)Object).TimeOfDay;

            //无法处理
            return null;
        }

        /// <summary>
        /// 类型安全的将值转换为某种类型，如果转换不了，则返回默认值
        /// </summary>
        /// <typeparam name="T">类型</typeparam>
        /// <param name="Object">值对象</param>
        /// <param name="DefaultValue">默认值/Null</param>
        /// <returns>安全的类型值</returns>
        public static T ToSafeType<T>(this Object Object, T DefaultValue = default(T))
        {
            //Null值
            if (Object == null) return DefaultValue;
            //数据库NULL
            if (Object is DBNull) return DefaultValue;

            //尝试转换
            try { return (T)Object; }
            catch
            {
                //无法处理
                return DefaultValue;
            }
        }
    }
}
