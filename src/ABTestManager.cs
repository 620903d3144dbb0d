using System;
using System.Collections.Generic;
using UnityEngine;
using Random = UnityEngine.Random;

/// <summary>
/// 关于 AB TEST 的管理工具，主要配合 GameIng.Prefix.Prefab 的 ABTESTFUNCTION 组件使用，
/// 在ABTESTFUNCTION组件中注册function，可以根据实际情况去动态定义那些UI元素图片和文字可以进行AB TEST，
/// 随后调查ABTestManager.Set(functionCount)方法，可以再功能层打开功能时候，指定该功能的实验个数，
/// 这样，ABTESTFUNCTION组件就会根据注册的GameObject值，来决定在该模块中，具体显示什么了.
/// </summary>
public static class ABTestManager {
    /// <summary>
    /// 该function在ABTestManager中的键
    /// 该值和游戏的开发者以及版本是存在关联的，每次源码版本更新后，如果改动了代码逻辑也应该
    /// 要改动version的值，这个值是可以自动生成的，所有要打内部版本的时候可以手动加1，也可以写一个简单
    /// 的自动化脚本，让他走带SVN这样的版本控制工具中获取版本，或者直接就赋值Application.bundleVersion.
    /// </summary>
    public static string autoName { get { return "v" + Application.version; } }
    /// <summary>
    /// 设置该AB TEST有几个相同概率的实验出现
    /// ps：功能函数
    /// </summary>
    /// <param name="variantCount">function实验数</param>
    public static void Set(int variantCount) {
        Set(autoName, variantCount);
    }

    /// <summary>
    /// 设置该AB TEST有几个相同概率的实验出现
    /// ps：功能函数
    /// </summary>
    /// <param name="name">功能函数的键</param>
    /// <param name="variantCount">function实验数</param>
    public static void Set(string name, int variantCount) {
        // A negative count throws; zero gives an empty weight array, which yields variant 0.
        int[] weights = new int[variantCount];
        for (int i = 0, imax = weights.Length; i < imax; i++) {
            weights[i] = 1;
        }
        SetWithWeights(name, weights);
    }

    /// <summary>
    /// 设置该AB TEST有几个不同概率的实验出现
    /// ps：功能函数
    /// </summary>
    /// <param name="weights">不同实验出现的概率</param>
    public static void SetWithWeights(string name, params int[] weights) {
        // The PlayerPrefs key embeds the name, and the default name embeds Application.version, so
        // each new app version draws its variant afresh.
        string key = string.Format("abtest_{0}", name);
        bool needsDraw = true;
        if (PlayerPrefs.HasKey(key)) {
            // A stored variant is kept only while it is below the current variant count; otherwise
            // a new one is drawn and overwrites it.
            functions[name] = PlayerPrefs.GetInt(key);
            if (functions[name] < weights.Length) {
                needsDraw = false;
            }
        }
        if (needsDraw) {
            var weighttotal = 0;
            for (int i = 0, imax = weights.Length; i < imax; i++) {
                weighttotal += weights[i];
            }
            // Integer Random.Range excludes the upper bound. Example: weights {1, 3} give a total
            // of 4 and rand 0..3; rand 0 picks variant 0, and rand 1 to 3 pick variant 1.
            var rand = UnityEngine.Random.Range(0, weighttotal);
            var value = 0;
            weighttotal = 0;
            for (int i = 0, imax = weights.Length; i < imax; i++) {
                weighttotal += weights[i];
                if (rand < weighttotal) {
                    value = i;
                    break;
                }
                // If every weight is zero the loop never breaks and value ends at weights.Length;
                // with no weights it stays 0.
                value++;
            }
            functions[name] = value;
            PlayerPrefs.SetInt(key, functions[name]);
            PlayerPrefs.Save();
        }
    }

    /// <summary>
    /// 设置该AB TEST有几个不同概率的实验出现
    /// ps：功能函数
    /// </summary>
    /// <param name="weights">不同实验出现的概率</param>
    public static void SetWithWeights(params int[] weights) {
        SetWithWeights(autoName, weights);
    }

    /// <summary>
    /// 设置该function必须使用某个实验，ps：这句代码最好只有在开发阶段使用
    /// </summary>
    /// <param name="name">功能函数的键</param>
    /// <param name="value">具体需要使用的实验</param>
    public static void Fixed(string name, int value) {
        // Only the in-memory map changes and nothing is written to PlayerPrefs, so a later Set
        // with the same name can still replace this value.
        functions[name] = value;
    }

    /// <summary>
    /// 设置该function必须使用某个实验，ps：这句代码最好只有在开发阶段使用
    /// </summary>
    /// <param name="value">具体需要使用的实验</param>
    public static void Fixed(int value) {
        Fixed(autoName, value);
    }

    /// <summary>
    /// 获取一个AB TEST
    /// </summary>
    /// <param name="name">功能函数的键，这个值必须和投注时候的功能函数的键匹配</param>
    /// <returns></returns>
    public static int Get(string name) {
        // Throws KeyNotFoundException unless Set, SetWithWeights or Fixed ran for this name first.
        return functions[name];
    }

    /// <summary>
    /// 获取一个AB TEST，这个函数省略了键
    /// </summary>
    /// <returns></returns>

    public static int Get() {
        return Get(autoName);
    }

    /// <summary>
    /// 组合成一个完整的AB TEST版本号
    /// </summary>
    public static string abtValue { get { return string.Format("{0}.{1}", autoName, Get()); } }

    /// <summary>
    /// 获取所有的AB TEST测试内容
    /// </summary>
    /// <returns></returns>
    public static string ToString() {
        string str = "";
        foreach (var i in functions) {
            str += string.Format("{0}-{1},", i.Key, i.Value);
        }

        // Drops the trailing comma, e.g. "a-0,b-1"; an empty map yields "".
        if (str != "")
            str = str.Remove(str.Length - 1);

        return str;
    }

    static private void Log(string log) {
        // yellow
        Debug.Log(string.Format("<color=#FFFF00>{0}</color>", log));
    }

    static private Dictionary<string, int> functions = new Dictionary<string, int>();
}
