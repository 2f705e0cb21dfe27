/*
 * Estimates a device performance rank as the sum of a CPU score, a storage score, a GPU memory
 * score and a GPU score. getRank computes the rank once and caches it. estimateRank first checks a
 * device-model table loaded from a text file. Failing that, it combines HWInfo readings with a GPU
 * score found by parsing the graphics device name into a vendor, model number and core count. Each
 * vendor table holds rows of model number, fill rate and triangle rate, and an unlisted model
 * takes the nearest lower row. estimateRankWithFpsInTestScence can overwrite the cached rank from
 * a measured frame rate.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class Performance
{
    #region PowerVR
    int[,] powervrInfo = {
        {6430 , 6400 , 30} ,
        {6230 , 6000 , 30} ,
        {554 , 2000 , 100} ,
        {544 , 1300 , 55} ,
        {543 , 1200 , 55} ,
        {545 , 500 , 40} ,//(?)
        {540 , 400 , 30} ,
        {535 , 200 , 20} ,// (?)
        {531 , 150 , 15} ,
        {530 , 120 , 12} ,
        {520 , 100 , 10} 
    };			// vertexMflops , pixelMpixels
    #endregion

    #region Nvidia
    int[,] nvidiaInfo = {
        {4 , 6400 , 0} ,
        {3 , 1600 , 0} ,
        {2 , 1200 , 0} 
    };			// Tegra2 :  vertexMflops(54.2MHz) , pixelMpixels
    #endregion

    #region Adreno
    int[,] adrenoInfo = {
        {420 ,10000 , 0 } ,
        {330 , 6000 , 0 } ,
        {320 , 3200 , 0 } ,
        {305 , 800 , 80 } ,
        {302 , 600 , 80 } ,
        {230 , 2500 , 125 } ,
        {225 , 2400 , 125 } ,
        {220 , 1600 , 88 } ,
        {205 , 540 , 57} ,
        {203 , 600 , 50} ,
        {200 , 245 , 42}
    };			// vertexMflops(?) , pixelMpixels , 10 times slower then iteswap
    #endregion

    #region Mali
    int[,] maliInfo = {
        {760 , 6000 , 0},						//8MP5@612			
        {720 , 3200 , 0},						//8MP4@533
        {678 , 5000 , 0},						//8MP2@500
        {658 , 4200 , 0},						//4MP4@500	
        {628 , 4000 , 0},						//6MP2@500
        {624 , 3200 , 0},						//4MP4@400
        {622 , 3000 , 0},						//4MP4@400
        {604 , 5000 , 0},						//4MP2@500
        { 450 , 1100 , 50 },
        { 400 , 400 , 30 },
        { 300 , 300 , 30 },
        { 200 , 275 , 16 }
    };			// vertexMflops , pixelMpixels
    #endregion

    #region GC
    int[,] gcInfo = {
        {4000 , 2500 , 200} ,
        {2000 , 1250 , 100} ,
        {1000 , 650 , 50} ,
        {800 , 325 , 35} ,
        {400 , 150 , 15}
    };
    #endregion

    /// <summary>
    /// -1 marks the rank as not yet computed; any other value, including 0, is returned as-is by
    /// getRank.
    /// </summary>
    int _devicePerformanceRank = -1;

    private string ConfigFileName = "DeviceRankList";
    Dictionary<string , int> rankDic = new Dictionary<string , int>();

    /// <summary>
    /// Shared instance, so callers that use it share one cached rank and one loaded config.
    /// </summary>
    public static Performance defaultPerformance = new Performance();

    public Performance ( )
    {
    }

    public int getRank ( )
    {
        if(_devicePerformanceRank != -1)
        {
            return _devicePerformanceRank;
        }

        _devicePerformanceRank = estimateRank();
        return _devicePerformanceRank;
    }

    public int estimateRank ( )
    {
        int rank = 0;

        int manualRank = 0;
        // 首先从配置文件中读取,有的话直接返回
        if(loadDeviceRankConfig().TryGetValue(SystemInfo.deviceModel , out manualRank))
        {
            // A model listed in the config file gets its listed rank directly, with no hardware
            // reads.
            return manualRank;
        }

        // 1. 处理器(主频&核数) & CpuScore
        int processorCount = Mathf.Clamp(SystemInfo.processorCount , 1 , 12);
        // The core count is clamped to 1–12 first. getCpuMaxFre()/1024 is integer division done
        // before the float discount: a value of 2048 on 4 cores gives 2 × 4 × 0.7 = 5.6, truncated
        // to 5.
        int cpuRank = (int)(HWInfo.getCpuMaxFre() / 1024 * processorCount * discountForMultiCore(processorCount));

        // 2. 内存  & MemScore , 不管实际怎样 ,读进来的都需除1024
        rank += Mathf.Min(500 , (int)HWInfo.getRomTotleMemSize());

        // 3. 渲染设备
        // GPU内存(取值大概**255&&**384&&512&&640&&768&&1500&&1024&&1536&&2000)
        // GpuMemScore
        rank += Mathf.Clamp(SystemInfo.graphicsMemorySize , 0 , 500);

        // 4.Vertex & 纹理填充能力
        string deviceName = SystemInfo.graphicsDeviceName;
        int rendererRank = estimateRankForRenderer(deviceName);
        if(rendererRank == 0)
        {
            // 未知设备按照1000来计算
            rendererRank = 1000;
        }

        // The CPU score may not exceed half the GPU score, e.g. a GPU score of 528 caps the CPU
        // part at 264.
        cpuRank = Mathf.Min(cpuRank , rendererRank / 2);

        rank += cpuRank;
        rank += rendererRank;

        return rank;
    }

    public string getRankInString ( )
    {
        string rank = null;

        // Unlike estimateRank, this uses float division and the unclamped processor count. It also
        // shows the storage cap as a float and GPU memory without clamping, and it does not
        // consult the config file, so its parts need not add up to getRank's value.
        int cpuRank = (int)(HWInfo.getCpuMaxFre() / 1024f * SystemInfo.processorCount * discountForMultiCore(SystemInfo.processorCount));

        rank = "SM:" + Mathf.Min(500f , HWInfo.getRomTotleMemSize());
        rank += " GM:" + SystemInfo.graphicsMemorySize;

        string deviceName = SystemInfo.graphicsDeviceName;
        int rendererRank = estimateRankForRenderer(deviceName);
        if(rendererRank == 0)
        {
            // 未知设备按照1000来计算
            rendererRank = 1000;
        }
        cpuRank = Mathf.Min(cpuRank , rendererRank / 2);

        rank += " CPU:" + cpuRank;
        rank += " GPU:" + rendererRank;
        return rank;
    }

    int estimateRankForRenderer ( string renderer )
    {
        string lowerRenderer = renderer.ToLower();

        // Vendor checks run in this order, with the short substring "gc" tested last among names.
        // A name matching none of them uses Unity's reported pixel fill rate, or else returns 0,
        // which callers replace with 1000.
        if(lowerRenderer.Contains("powervr") || lowerRenderer.Contains("power vr"))
        {
            return rankForPowerVRSeries(lowerRenderer);
        }
        else if(lowerRenderer.Contains("adreno"))
        {
            return rankForAdrenoSeries(lowerRenderer);
        }
        else if(lowerRenderer.Contains("geforce") || lowerRenderer.Contains("tegra"))
        {
            return rankForGeforceSeries(lowerRenderer);
        }
        else if(lowerRenderer.Contains("mali"))
        {
            return rankForMaliSeries(lowerRenderer);
        }
        else if(lowerRenderer.Contains("gc"))
        {
            return rankForVivanteGCSeries(lowerRenderer);
        }
        //其他情况
        else if(SystemInfo.graphicsPixelFillrate != -1)
        {
            return rankWith(1 , SystemInfo.graphicsPixelFillrate , 0);
        }
        else
        {
            LOGHelper.LogError("Unknown GPU:" + renderer);
            return 0;
        }
    }

    static float discountForMultiCore ( float coreNum )
    {
        // Scales throughput per core down as cores are added: 1 core → 1.0, 2 → 0.833, 4 → 0.7, 8
        // → 0.611, approaching 0.5.
        return (coreNum + 3f) / (coreNum + 1f) / 2f;
    }

    static int rankWith ( int gpuCoreNum , int pixelFillrate , int triangleRate )
    {
        // Example: 2 cores with fill rate 800 and triangle rate 80 gives 880 × 2 × 0.833 = 1466.
        int rank = (int)((pixelFillrate + triangleRate) * gpuCoreNum * discountForMultiCore(gpuCoreNum));
        return rank;
    }

    // 型号不一定是按照"powervr sgx545"来 , 有可能是"PowerVR SGX 544MP4"
    int rankForPowerVRSeries ( string renderer )
    {
        // prefixIndex is passed by ref, so the core-count read below begins two characters past
        // wherever the model-number parse leaves it. That read runs only when more than two
        // characters remain, and a parsed 0 is treated as 1 core.
        int prefixIndex = renderer.IndexOf("vr") + "vr".Length;
        int version = Util.transferString2IntFrom(renderer , ref prefixIndex);

        int coreNum = 1;
        if(prefixIndex + "mp".Length < renderer.Length)
        {
            prefixIndex += 2;
            int cn = Util.transferString2IntFrom(renderer , ref prefixIndex);
            coreNum = cn == 0 ? 1 : cn;
        }

        int fillrate = 0;
        int triangelrate = 0;
        if(!getDrawPerformanceForPowerVRVersion(version , ref fillrate , ref triangelrate))
        {
            getClosedDrawPerformance(version , powervrInfo , ref fillrate , ref triangelrate);
        }

        int rank = rankWith(coreNum , fillrate , triangelrate);
        return rank;
    }

    // 型号不一定是按照"Mali-XXX"来 , 有可能是"Mali-YYYYYY MP4"
    int rankForMaliSeries ( string renderer )
    {
        // Same model-then-core parse as the PowerVR case, looked up against the Mali table.
        int prefixIndex = renderer.IndexOf("mali") + "mali".Length;
        int version = Util.transferString2IntFrom(renderer , ref prefixIndex);

        int coreNum = 1;
        if(prefixIndex + "mp".Length < renderer.Length)
        {
            prefixIndex += 2;
            int cn = Util.transferString2IntFrom(renderer , ref prefixIndex);
            coreNum = cn == 0 ? 1 : cn;
        }

        int fillrate = 0;
        int triangelrate = 0;
        if(!getDrawPerformance(version , maliInfo , ref fillrate , ref triangelrate))
        {
            getClosedDrawPerformance(version , maliInfo , ref fillrate , ref triangelrate);
        }

        int rank = rankWith(coreNum , fillrate , triangelrate);

        return rank;
    }

    int rankForGeforceSeries ( string renderer )
    {
        int gpuNum = 1;
        int fillrate = 0;
        int triangelrate = 0;
        int fInfo = 0;

        if(renderer.Contains("tegra"))
        {
            int prefixIndex = renderer.IndexOf("tegra") + "tegra".Length;
            fInfo = Util.transferString2IntFrom(renderer , ref prefixIndex);

            // Nvidia Tegra Series
            if(!getDrawPerformance(fInfo , nvidiaInfo , ref fillrate , ref triangelrate))
            {
                getClosedDrawPerformance(fInfo , nvidiaInfo , ref fillrate , ref triangelrate);
            }
        }
        else
        {
            // Nvidia PC Graphics
            int prefixIndex = renderer.IndexOf("geforce") + "geforce".Length;
            fInfo = Util.transferString2IntFrom(renderer , ref prefixIndex);

            // Models 13 to 15 match neither branch, so both rates stay 0 and the rank is 0, which
            // estimateRank then treats as unknown and replaces with 1000.
            if(fInfo >= 16)
            {
                fillrate = 1600;
                triangelrate = 120;
            }
            else if(fInfo <= 12)
            {
                fillrate = 1200;
                triangelrate = 71;
            }
        }

        return rankWith(gpuNum , fillrate , triangelrate);
    }

    int rankForAdrenoSeries ( string renderer )
    {
        int prefixIndex = renderer.IndexOf("adreno") + "adreno".Length;
        int fInfo = Util.transferString2IntFrom(renderer , ref prefixIndex);

        int gpuNum = 1;
        {
            int fillrate = 0;
            int triangelrate = 0;
            if(!getDrawPerformance(fInfo , adrenoInfo , ref fillrate , ref triangelrate))
            {
                getClosedDrawPerformance(fInfo , adrenoInfo , ref fillrate , ref triangelrate);
            }
            // Adreno scores are cut to three fifths: model 306 is not listed, falls to the 305 row
            // (800, 80), gives 880, then 880 × 3 / 5 = 528.
            return rankWith(gpuNum , fillrate , triangelrate) * 3 / 5;
        }
    }

    int rankForVivanteGCSeries ( string renderer )
    {
        int prefixIndex = renderer.IndexOf("gc") + "gc".Length;
        int version = Util.transferString2IntFrom(renderer , ref prefixIndex);

        int coreNum = 1;

        int fillrate = 0;
        int triangelrate = 0;
        if(!getDrawPerformance(version , gcInfo , ref fillrate , ref triangelrate))
        {
            getClosedDrawPerformance(version , gcInfo , ref fillrate , ref triangelrate);
        }
        // Model 800 and 1000 variants are adjusted by name suffix after the table lookup; a 1000
        // name ending in "t" replaces the rates outright with 2800 and 200.
        if(version == 800)
        {
            if(renderer.EndsWith("g+"))
            {
                fillrate += 250;
                triangelrate += 25;
            }
            else if(renderer.EndsWith("lp"))
            {
                fillrate -= 10;
                triangelrate -= 30;
            }
        }
        else if(version == 1000)
        {
            if(renderer.EndsWith("t"))
            {
                fillrate = 2800;
                triangelrate = 200;
            }
        }

        return rankWith(coreNum , fillrate , triangelrate);
    }

    bool getDrawPerformanceForPowerVRVersion ( int version , ref int fillrate , ref int triangelrate )
    {
        return getDrawPerformance(version , powervrInfo , ref fillrate , ref triangelrate);
    }

    bool getDrawPerformance ( int version , int[,] info , ref int fillrate , ref int triangelrate )
    {
        bool hasFound = false;
        for(int i = 0 ; i < info.GetLength(0) ; i++)
        {
            if(info[i , 0] == version)
            {
                fillrate = info[i , 1];
                triangelrate = info[i , 2];
                hasFound = true;
                break;
            }
        }
        return hasFound;
    }
    /// <summary>
    /// Returns the first row, in table order, whose model number is at most version, or the last
    /// row if none is, so the result depends on row order. With rows sorted from the largest model
    /// down this picks the nearest lower model, e.g. Mali 500 takes the 450 row, and a version of 0
    /// lands on the last row.
    /// </summary>
    void getClosedDrawPerformance ( int version , int[,] info , ref int fillrate , ref int triangelrate )
    {
        var qInfoLength = info.GetLength(0) - 1;
        for(int i = 0 ; i <= qInfoLength ; i++)
        {
            if(version >= info[i , 0] || i == qInfoLength)
            {
                fillrate = info[i , 1];
                triangelrate = info[i , 2];
                break;
            }
        }
    }

    /// <summary>
    /// 测tfs处的分数换算成rank
    /// </summary>
    /// <returns>The rank with fps in test scence.</returns>
    /// <param name="fps">Fps.</param>
    public int estimateRankWithFpsInTestScence ( float fps )
    {
        // Example: 30 fps gives 30 / 60 × 1000 = 500. The value replaces the cached rank, so later
        // getRank calls return it.
        _devicePerformanceRank = (int)(fps / 60f * 1000);
        return _devicePerformanceRank;
    }

    public Dictionary<string , int> loadDeviceRankConfig ( )
    {
        // The dictionary is cached only once it has entries; a file with no valid lines is read
        // again on each call.
        if(rankDic.Count > 0)
        {
            return rankDic;
        }

        string fileData = string.Empty;
        // A downloaded copy under persistentDataPath takes priority over the copy built into
        // Resources.
        string filePath = Application.persistentDataPath + "/Downloads/Res/android/" + ConfigFileName + ".txt";

        if(File.Exists(filePath))
        {
            StreamReader stream = new StreamReader(filePath);
            fileData = stream.ReadToEnd();
        }
        else
        {
            TextAsset textAsset = Resources.Load<TextAsset>(ConfigFileName);
            fileData = textAsset.text;
        }
        string[] thisKeyValuePairs = fileData.Split('\n');

        int count = thisKeyValuePairs == null ? 0 : thisKeyValuePairs.Length;
        for(int i = 0 ; i < count ; i++)
        {
            string[] longKV = thisKeyValuePairs[i].Split('=');

            //KeyValuePair[0]是Key , KeyValuePair[Length - 1]是Value
            if(longKV != null && longKV.Length >= 2)
            {
                string key = longKV[0];
                int value;
                // The key is the text before the first '=' and the value the text after the last,
                // so "A=B=700" maps "A" to 700. Lines with no '=' or a non-numeric value are
                // skipped, and for duplicate keys the first line wins.
                if(int.TryParse(longKV[longKV.Length - 1] , out value) && !rankDic.ContainsKey(key))
                {
                    rankDic.Add(key , value);
                }
            }
        }

        return rankDic;
    }
}
