/*
 * Declares the COM interface for a Windows Script Host shortcut object, matched by its GUID, with
 * each member reached through its dispatch ID. Program casts the object returned by CreateShortcut
 * to this interface, sets TargetPath, then calls Save.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace IWshRuntimeLibrary
{
   [CompilerGenerated]
   [Guid("F935DC23-1CF0-11D0-ADB9-00C04FD58A0B")]
   [TypeIdentifier]
   [ComImport]
   [DefaultMember("FullName")]
   public interface IWshShortcut
   {
      [DispId(0)]
      string FullName
      {
         [MethodImpl(MethodImplOptions.InternalCall)]
         [DispId(0)]
         [return: MarshalAs(UnmanagedType.BStr)]
         get;
      }

      [DispId(1005)]
      string TargetPath
      {
         [MethodImpl(MethodImplOptions.InternalCall)]
         [DispId(1005)]
         [return: MarshalAs(UnmanagedType.BStr)]
         get;
         [MethodImpl(MethodImplOptions.InternalCall)]
         [DispId(1005)]
         [param: MarshalAs(UnmanagedType.BStr)]
         [param: In]
         set;
      }

      /// <summary>
      /// Writes the shortcut to the path it was created with, so TargetPath has to be assigned
      /// before this call.
      /// </summary>
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(2001)]
      void Save();
   }
}
