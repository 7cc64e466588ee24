/*
 * Loads one data table by reflection. It closes ViSealedDB<T> over the given row type, reads the
 * whole file as text and passes it to that table's static LoadContent. DBQueryState reports the
 * same table's loaded flag.
 */
using System;
using System.IO;
using UnityEngine;

/// <summary>
/// 一张数据表的加载单元：表文件为StreamingAssets/Data/表类型名.xml，由ViSealedDB&lt;T&gt;读入
/// </summary>
public class ViDBAsyncUnit
{
    readonly Type mDataType;
    readonly string mFilePath;

    public ViDBAsyncUnit(Type dataType, string filePath)
    {
        mDataType = dataType;
        mFilePath = filePath;
    }

    Type DBType { get { return typeof(ViSealedDB<>).MakeGenericType(mDataType); } }

    public bool DBQueryState()
    {
        return (bool)DBType.GetMethod("QueryDataLoadState").Invoke(null, null);
    }

    public void DBLoadData()
    {
        DBType.GetMethod("LoadContent").Invoke(null, new object[] { File.ReadAllText(mFilePath) });
        Debug.Log("ViDBAsyncUnit,loaded:" + mDataType.Name);
    }
}
