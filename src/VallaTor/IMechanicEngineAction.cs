using UnityEngine;

namespace VallaTor
{
    /// <summary>
    /// 动力学引擎接口
    /// </summary>
    public interface IMechanicEngineAction
    {
        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="configPath">动力学引擎配置路径</param>
        void Init(string configPath);

        /// <summary>
        /// 开始模拟
        /// </summary>
        void StartSimulation();

        /// <summary>
        /// 停止模拟
        /// </summary>
        void StopSimulation();

        /// <summary>
        /// 物理模拟周期函数
        /// </summary>
        /// <param name="dt">delta time</param>
        void OnFixedUpdate(float dt);

        /// <summary>
        /// 添加对象
        /// </summary>
        /// <param name="entityID">实体ID</param>
        /// <param name="mass">质量</param>
        /// <param name="isStatic">是否为静态对象</param>
        /// <returns>动力学引擎对象ID</returns>
        string AddObject(ulong entityID, float mass, bool isStatic);
        /// <summary>
        /// Path-based variant of AddObject. The same return value is the objID that every other
        /// call here takes.
        /// </summary>
        string AddObjectPath(ulong entityID, string path, float mass, bool isStatic);
        /// <summary>
        /// 移除对象
        /// </summary>
        /// <param name="objID">动力学引擎对象ID</param>
        void RemoveObject(string objID);

        /// <summary>
        /// 添加约束(一个对象绕另一个对象转)
        /// </summary>
        /// <param name="objID1">对象1的ID</param>
        /// <param name="objID2">对象2的ID</param>
        /// <param name="linkDirection">计算转动的方向，两个对象转动约束的回转轴方向向量</param>
        /// <param name="linkType">约束类型</param>
        void AddLink(string objID1, string objID2, Vector3 linkDirection, int linkType);

        /// <summary>
        /// Path-based variant of AddLink. Each object is paired with a path in place of a direction
        /// vector, so no rotation axis is given.
        /// </summary>
        void AddLink(string objID1,string linkObjPath1, string objID2, string linkObjPath2, int linkType);
        /// <summary>
        /// 移除约束
        /// </summary>
        /// <param name="objID1">对象1的ID</param>
        /// <param name="objID2">对象2的ID</param>
        void RemoveLink(string objID1, string objID2);


        /// <summary>
        /// 清空所有物理对象
        /// </summary>
        void Clear();

        /// <summary>
        /// 设置该objID对应的实体是否参与刚体物理计算
        /// </summary>
        void SetObjectEnable(string objID, bool isEnable);

        /// <summary>
        /// 设置该objID对应的实体质量
        /// </summary>
        /// <param name="objID"></param>
        /// <param name="mass"></param>
        void SetObjectMass(string objID, float mass);

        /// <summary>
        /// 该物体是否开启重力
        /// </summary>
        /// <param name="objID"></param>
        /// <param name="enable"></param>
        void EnableGravity(string objID, bool enable);

        /// <summary>
        /// 设置物体的质心位置(相对于物体当前位置偏移量)
        /// </summary>
        /// <param name="objID"></param>
        /// <param name="com"></param>
        void SetCenterOfMass(string objID, Vector3 com);

        /// <summary>
        /// 重置物体的质心位置
        /// </summary>
        /// <param name="objID"></param>
        void ReSetCenterOfMass(string objID);

        /// <summary>
        /// 设置两个物体碰撞检测
        /// </summary>
        /// <param name="ignore">true:忽略碰撞 false:两物体检测碰撞</param>
        void IgnoreObjectCollision(string objId1, string objId2, bool ignore);
    }
}
