using UnityEngine;

namespace VallaTor
{
    /// <summary>
    /// 动力学引擎适配器接口
    /// </summary>
    public interface IMechanicEngineAdpter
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
        /// 结束模拟
        /// </summary>
        void StopSimulation();

        /// <summary>
        /// 物理计算周期函数
        /// </summary>
        /// <param name="dt">delta time</param>
        void OnFixedUpdate(float dt);

        /// <summary>
        /// 添加对象
        /// </summary>
        /// <param name="go">虚拟世界实体对象</param>
        /// <param name="mass">质量</param>
        /// <param name="isStatic">是否为静态对象</param>
        string AddObject(GameObject go, float mass, bool isStatic);
        /// <summary>
        /// Adapter counterpart of the path-based AddObjectPath. It takes the scene GameObject
        /// instead of an entity ID and returns the objID used by later calls.
        /// </summary>
        string AddObjectPath(GameObject go, string path, float mass, bool isStatic);
        /// <summary>
        /// 移除物理对象
        /// </summary>
        /// <param name="objID">物理对象ID</param>
        void RemoveObject(string objID);

        /// <summary>
        /// 添加约束
        /// </summary>
        /// <param name="objID1">约束1objID(跟随物体)</param>
        /// <param name="objID2">约束2objID(被跟随物体)</param>
        /// <param name="linkDirection">本地坐标下转动的方向</param>
        /// <param name="linkType">约束类型 0:固定 1:铰链(绕Z轴转)</param>
        void AddLink(string objID1, string objID2, Vector3 linkDirection, int linkType);

        /// <summary>
        /// Path-based link. Object 1 follows object 2 as in the vector overload, but each side
        /// names a path instead of a rotation direction.
        /// </summary>
        void AddLink(string objID1, string linkObjPath1, string objID2, string linkObjPath2, int linkType);
        /// <summary>
        /// 移除约束
        /// </summary>
        /// <param name="objID1">约束1objID</param>
        /// <param name="objID2">约束2objID</param>
        void RemoveLink(string objID1, string objID2);


        /// <summary>
        ///  添加动力学组件
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="objID"></param>
        /// <returns></returns>
        T AddComponent<T>(string objID) where T : IMechanicEngineComponentAdpter;

        /// <summary>
        /// 移除动力学组件
        /// </summary>
        /// <param name="objID"></param>
        /// <param name="component"></param>
        void RemoveComponent(string objID, IMechanicEngineComponentAdpter component);

        /// <summary>
        /// 清空系统中的数据
        /// </summary>
        void Clear();

        /// <summary>
        /// 设置该objID对应的实体是否参与刚体物理计算
        /// </summary>
        void SetObjectEnable(string objID, bool isEnable);

        /// <summary>
        /// 设置该objID对应的实体的质量
        /// </summary>
        /// <param name="mass"></param>
        void SetObjectMass(string objID, float mass);
    }
}
