/*
 * Holds a window type and an open flag, with equality based on the type alone. That lets a fresh
 * record built for a type find the registered record. Init sets the type, and Show and Hide set
 * the flag.
 */
using UnityEngine;

   public class WinCloseData
   {
      private int _winType;
      private bool _isOpened;

      public WinCloseData()
      {
      }

      public int WinType
      {
         get { return this._winType; }
      }

      public bool IsOpened
      {
         get { return this._isOpened; }
      }

      public void Init(int winType)
      {
         _winType = winType;
      }

      public void Show()
      {
         _isOpened = true;
      }

      public void Hide()
      {
         _isOpened = false;
      }

      public override bool Equals(object other)
      {
          // Null or any other type gives false.
          if (!(other is WinCloseData))
              return false;
          WinCloseData temp = (WinCloseData)other;
         // The open flag is ignored, so an open record and a closed record of the same type are
         // equal.
         return this._winType == temp.WinType;
      }

      /// <summary>
      /// 生成对象哈希码并返回
      /// </summary>
      /// <returns>返回哈希码</returns>
      public override int GetHashCode()
      {
          return base.GetHashCode();
      }

      /// <summary>
      /// 重载 "=="运算符
      /// </summary>
      /// <param name="lhs">左操作数</param>
      /// <param name="rhs">右操作数</param>
      /// <returns>是则返回 true, 否则返回 false</returns>
      public static bool operator ==(WinCloseData lhs, WinCloseData rhs)
      {
          // Both operands must be non-null, since each is dereferenced for WinType. A null on
          // either side throws NullReferenceException.
          return lhs.WinType == rhs.WinType;
      }

      /// <summary>
      /// 重载 "!="运算符
      /// </summary>
      /// <param name="lhs">左操作数</param>
      /// <param name="rhs">右操作数</param>
      /// <returns>不相等则返回 true, 否则返回 false</returns>
      public static bool operator !=(WinCloseData lhs, WinCloseData rhs)
      {
          // Has the same non-null requirement as ==, and gives its inverse.
          return !(lhs.WinType == rhs.WinType);
      }
   }
