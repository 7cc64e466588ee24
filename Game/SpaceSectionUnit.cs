using System.Collections.Generic;
using UnityEngine;

public class SpaceSectionUnit : iSimpleManagedObjectInterface {

    // 以host当前正向为基准，前方小于60度的section真实位置区域作为整体计算的出发区域
    public static readonly float FrontCalcAngleLimit = Mathf.Cos(60 * Mathf.Deg2Rad);

    #region public
    public bool IsOccupied(float _distance, iCharacterControllerBaseInterface _client) {
        if (_distance >= SectionCell.DISTANCEMAX) {
            return false;
        }
        if (_distance < Host.CharacterRadius) {
            return true;
        }
        SectionCell.DistanceMark distanceIndication = SectionCell.DistanceMark.DistanceMark_OutRang;
        int arcIndication = SectionCell.ERRORARCINDICATOR;
        // 以host寻路的当前位置为基准
        CalcSectionCellCoordDependHostPresentPosition(_client.PresentSectionCellPosition, _distance, ref distanceIndication, ref arcIndication);

        Dictionary<ulong, SectionCell> cellDict = GetCellDict(distanceIndication, arcIndication);
        if (cellDict == null) {
            return false;
        }
        if (cellDict.Count == 0) {
            return false;
        }
        if (cellDict.Count == 1 &&
            cellDict.ContainsKey(_client.ID)) {
            return false;
        }
        ReCalcBindSectionCell(cellDict);
        if (cellDict.Count == 0) {
            return false;
        }
        if (cellDict.Count == 1 &&
            cellDict.ContainsKey(_client.ID)) {
            return false;
        }
        return true;
    }

    public Vector3 GetVacantValidPosition(float _distance, iCharacterControllerBaseInterface _client, bool _includeFirstCell = false) {
        if (BindCharacterSectionCellDict.ContainsKey(_client.ID)) {
            SectionCell temp = BindCharacterSectionCellDict[_client.ID];
            DelCellFromTable(temp);
        }
        Vector3 validPosition = SectionCell.ERRORPOSITIONVEC3;
        Vector3 backupPosition3 = SectionCell.ERRORPOSITIONVEC3;
        SectionCell.DistanceMark maxCalcDistanceIndication = SectionCell.DistanceMark.DistanceMark_OutRang;
        int maxCalcArcIndication = SectionCell.ERRORARCINDICATOR;
        Vector3 backupPosition = SectionCell.ERRORPOSITIONVEC3;
        if (_distance >= SectionCell.DISTANCEMAX) {
#if UNITY_EDITOR
            Debug.LogError("距离超过导航下限;默认返回客户端当前位置;请检查客户端是否正确处理不能靠近host的情况.");
#endif
            return _client.PresentSectionCellPosition;
        }
        Transform.position = Host.PresentSectionCellPosition;
        Transform.LookAt(_client.PresentSectionCellPosition);
        SectionCell.DistanceMark distanceIndication = SectionCell.DistanceMark.DistanceMark_OutRang;
        int arcIndication = SectionCell.ERRORARCINDICATOR;
        CalcSectionCellCoordDependHostPresentPosition(_client.PresentSectionCellPosition, _distance, ref distanceIndication, ref arcIndication);
        Dictionary<ulong, SectionCell> cellDict = null;
        if (_includeFirstCell) {
            cellDict = GetCellDict(distanceIndication, arcIndication);
            if (cellDict == null) {
                Vector2 validArcCenter = SectionCell.SectionCellCoordCenterWithRandom(distanceIndication, arcIndication, Transform);
                validPosition = WorldPositionDependHostPresentPosition(validArcCenter);
                backupPosition = validPosition;
                if (IsValidPosition(validPosition)) {
                    SectionCell vacantCell = CreateSectionCell(distanceIndication, arcIndication, _client);
                    BindCell(vacantCell);
                    return validPosition;
                }
            } else if (cellDict.Count == 0) {
                Vector2 validArcCenter = SectionCell.SectionCellCoordCenterWithRandom(distanceIndication, arcIndication, Transform);
                validPosition = WorldPositionDependHostPresentPosition(validArcCenter);
                if (backupPosition == SectionCell.ERRORPOSITIONVEC3) {
                    backupPosition = validPosition;
                }
                if (IsValidPosition(validPosition)) {
                    SectionCell vacantCell = CreateSectionCell(distanceIndication, arcIndication, _client);
                    BindCell(vacantCell);
                    return validPosition;
                }
            } else {
                ReCalcBindSectionCell(cellDict);
                if (cellDict.Count == 0) {
                    Vector2 validArcCenter = SectionCell.SectionCellCoordCenterWithRandom(distanceIndication, arcIndication, Transform);
                    validPosition = WorldPositionDependHostPresentPosition(validArcCenter);
                    if (backupPosition == SectionCell.ERRORPOSITIONVEC3) {
                        backupPosition = validPosition;
                    }
                    if (IsValidPosition(validPosition)) {
                        SectionCell vacantCell = CreateSectionCell(distanceIndication, arcIndication, _client);
                        BindCell(vacantCell);
                        return validPosition;
                    }
                }
            }
        }

        if (backupPosition == SectionCell.ERRORPOSITIONVEC3 || backupPosition3 == SectionCell.ERRORPOSITIONVEC3) {
            Vector2 validArcCenter = SectionCell.SectionCellCoordCenterWithRandom(distanceIndication, arcIndication, Transform);
            validPosition = WorldPositionDependHostPresentPosition(validArcCenter);
            if (backupPosition == SectionCell.ERRORPOSITIONVEC3) {
                backupPosition = validPosition;
            }
            if (backupPosition3 == SectionCell.ERRORPOSITIONVEC3 && IsValidPosition(validPosition)) {
                backupPosition3 = validPosition;
                maxCalcDistanceIndication = distanceIndication;
                maxCalcArcIndication = arcIndication;
            }
        }

        // 找到计算区域
        if (ArcIndexs.Count > 0) {
            ArcIndexs.Clear();
        }
        SectionCell.SectionCellArcIndexRange(distanceIndication, arcIndication, ref ArcIndexs, false, SectionCell.VacantSectionCellCalcAngleRang);
        if (ArcIndexs.Count == 0) {
            // back-up 3 : pos : 
            if (backupPosition3 != SectionCell.ERRORPOSITIONVEC3) {
                SectionCell vacantCell = CreateSectionCell(maxCalcDistanceIndication, maxCalcArcIndication, _client);
                BindCell(vacantCell);
                return backupPosition3;
            } else {
                SectionCell vacantCell = CreateSectionCell(distanceIndication, arcIndication, _client);
                BindCell(vacantCell);
                return backupPosition;
            }
        }
        for (int i = 0; i < ArcIndexs.Count; i++) {
            cellDict = GetCellDict(distanceIndication, ArcIndexs[i]);
            if (cellDict == null) {
                Vector2 validArcCenter = SectionCell.SectionCellCoordCenterWithRandom(distanceIndication, ArcIndexs[i], Transform);
                validPosition = WorldPositionDependHostPresentPosition(validArcCenter);
                if (IsValidPosition(validPosition)) {
                    SectionCell vacantCell = CreateSectionCell(distanceIndication, ArcIndexs[i], _client);
                    BindCell(vacantCell);
                    return validPosition;
                }
            } else if (cellDict.Count == 0) {
                Vector2 validArcCenter = SectionCell.SectionCellCoordCenterWithRandom(distanceIndication, ArcIndexs[i], Transform);
                validPosition = WorldPositionDependHostPresentPosition(validArcCenter);
                if (IsValidPosition(validPosition)) {
                    SectionCell vacantCell = CreateSectionCell(distanceIndication, ArcIndexs[i], _client);
                    BindCell(vacantCell);
                    return validPosition;
                }
            } else {
                ReCalcBindSectionCell(cellDict);
                if (cellDict.Count == 0) {
                    Vector2 validArcCenter = SectionCell.SectionCellCoordCenterWithRandom(distanceIndication, ArcIndexs[i], Transform);
                    validPosition = WorldPositionDependHostPresentPosition(validArcCenter);
                    if (IsValidPosition(validPosition)) {
                        SectionCell vacantCell = CreateSectionCell(distanceIndication, ArcIndexs[i], _client);
                        BindCell(vacantCell);
                        return validPosition;
                    }
                } else {
                    if (backupPosition3 == SectionCell.ERRORPOSITIONVEC3) {
                        Vector2 validArcCenter = SectionCell.SectionCellCoordCenterWithRandom(distanceIndication, ArcIndexs[i], Transform);
                        validPosition = WorldPositionDependHostPresentPosition(validArcCenter);
                        if (IsValidPosition(validPosition)) {
                            backupPosition3 = validPosition;
                            maxCalcDistanceIndication = distanceIndication;
                            maxCalcArcIndication = ArcIndexs[i];
                        }
                    }
                }
            }
        }

        // back-up 4 : pos : 探索所有扩展所有弧，找到距离尽量短的可用真实位置
        if (backupPosition3 != SectionCell.ERRORPOSITIONVEC3) {
            SectionCell vacantCell = CreateSectionCell(maxCalcDistanceIndication, maxCalcArcIndication, _client);
            BindCell(vacantCell);
            return backupPosition3;
        } else {
            SectionCell vacantCell = CreateSectionCell(distanceIndication, arcIndication, _client);
            BindCell(vacantCell);
            return backupPosition;
        }
    }

    public Vector3 GetValidPosition(float _distance, iCharacterControllerBaseInterface _client) {
        if (BindCharacterSectionCellDict.ContainsKey(_client.ID)) {
            SectionCell temp = BindCharacterSectionCellDict[_client.ID];
            DelCellFromTable(temp);
        }
        Vector3 validPosition = SectionCell.ERRORPOSITIONVEC3;
        Vector3 backupPosition = SectionCell.ERRORPOSITIONVEC3;
        SectionCell.DistanceMark maxCalcDistanceIndication = SectionCell.DistanceMark.DistanceMark_OutRang;
        int maxCalcArcIndication = SectionCell.ERRORARCINDICATOR;
        Vector3 backupPosition3 = SectionCell.ERRORPOSITIONVEC3;

        bool inSation = true;
        if (_distance >= SectionCell.DISTANCEMAX) {
#if UNITY_EDITOR
            Debug.LogError("距离超过导航下限;默认返回host当前位置;请检查客户端是否正确处理不能靠近host的情况.");
#endif
            return Host.PresentSectionCellPosition;
        }
        float cosAngle = Vector3.Dot((_client.PresentSectionCellPosition - Host.PresentSectionCellPosition).normalized, Host.Root.transform.forward);
        inSation = cosAngle > FrontCalcAngleLimit;
        Transform.position = inSation ? Host.PresentSectionCellPosition : Host.FutureSectionCellPosition;
        Transform.LookAt(_client.PresentSectionCellPosition);
        SectionCell.DistanceMark distanceIndication = SectionCell.DistanceMark.DistanceMark_OutRang;
        int arcIndication = SectionCell.ERRORARCINDICATOR;
        if (inSation) {
            CalcSectionCellCoordDependHostPresentPosition(_client.PresentSectionCellPosition, _distance, ref distanceIndication, ref arcIndication);
        } else {
            CalcSectionCellCoordDependHostFuturePosition(_client.PresentSectionCellPosition, _distance, ref distanceIndication, ref arcIndication);
        }
        Dictionary<ulong, SectionCell> cellDict = GetCellDict(distanceIndication, arcIndication);
        if (cellDict == null) {
            Vector2 validArcCenter = SectionCell.SectionCellCoordCenterWithRandom(distanceIndication, arcIndication, Transform);
            validPosition = inSation ?
                WorldPositionDependHostPresentPosition(validArcCenter) :
                WorldPositionDependHostFuturePosition(validArcCenter);
            backupPosition = validPosition;
            if (IsValidPosition(validPosition)) {
                SectionCell vacantCell = CreateSectionCell(distanceIndication, arcIndication, _client);
                BindCell(vacantCell);
                return validPosition;
            }
        } else if (cellDict.Count == 0) {
            Vector2 validArcCenter = SectionCell.SectionCellCoordCenterWithRandom(distanceIndication, arcIndication, Transform);
            validPosition = inSation ?
                WorldPositionDependHostPresentPosition(validArcCenter) :
                WorldPositionDependHostFuturePosition(validArcCenter);
            if (backupPosition == SectionCell.ERRORPOSITIONVEC3) {
                backupPosition = validPosition;
            }
            if (IsValidPosition(validPosition)) {
                SectionCell vacantCell = CreateSectionCell(distanceIndication, arcIndication, _client);
                BindCell(vacantCell);
                return validPosition;
            }
        } else {
            ReCalcBindSectionCell(cellDict);
            if (cellDict.Count == 0) {
                Vector2 validArcCenter = SectionCell.SectionCellCoordCenterWithRandom(distanceIndication, arcIndication, Transform);
                validPosition = inSation ?
                    WorldPositionDependHostPresentPosition(validArcCenter) :
                    WorldPositionDependHostFuturePosition(validArcCenter);
                if (backupPosition == SectionCell.ERRORPOSITIONVEC3) {
                    backupPosition = validPosition;
                }
                if (IsValidPosition(validPosition)) {
                    SectionCell vacantCell = CreateSectionCell(distanceIndication, arcIndication, _client);
                    BindCell(vacantCell);
                    return validPosition;
                }
            }
        }

        if (backupPosition == SectionCell.ERRORPOSITIONVEC3 || backupPosition3 == SectionCell.ERRORPOSITIONVEC3) {
            Vector2 validArcCenter = SectionCell.SectionCellCoordCenterWithRandom(distanceIndication, arcIndication, Transform);
            validPosition = inSation ?
                WorldPositionDependHostPresentPosition(validArcCenter) :
                WorldPositionDependHostFuturePosition(validArcCenter);
            if (backupPosition == SectionCell.ERRORPOSITIONVEC3) {
                backupPosition = validPosition;
            }
            if (backupPosition3 == SectionCell.ERRORPOSITIONVEC3 && IsValidPosition(validPosition)) {
                backupPosition3 = validPosition;
                maxCalcDistanceIndication = distanceIndication;
                maxCalcArcIndication = arcIndication;
            }
        }

        // 找到计算区域
        if (ArcIndexs.Count > 0) {
            ArcIndexs.Clear();
        }
        SectionCell.SectionCellArcIndexRange(distanceIndication, arcIndication, ref ArcIndexs, false, SectionCell.VacantSectionCellCalcAngleRang);
        if (ArcIndexs.Count == 0) {
            // back-up 3 : pos : 
            if (backupPosition3 != SectionCell.ERRORPOSITIONVEC3) {
                SectionCell vacantCell = CreateSectionCell(maxCalcDistanceIndication, maxCalcArcIndication, _client);
                BindCell(vacantCell);
                return backupPosition3;
            } else {
                SectionCell vacantCell = CreateSectionCell(distanceIndication, arcIndication, _client);
                BindCell(vacantCell);
                return backupPosition;
            }
        }
        for (int i = 0; i < ArcIndexs.Count; i++) {
            cellDict = GetCellDict(distanceIndication, ArcIndexs[i]);
            if (cellDict == null) {
                Vector2 validArcCenter = SectionCell.SectionCellCoordCenterWithRandom(distanceIndication, ArcIndexs[i], Transform);
                validPosition = inSation ?
                    WorldPositionDependHostPresentPosition(validArcCenter) :
                    WorldPositionDependHostFuturePosition(validArcCenter);
                if (IsValidPosition(validPosition)) {
                    // front-partitial-search success
                    SectionCell vacantCell = CreateSectionCell(distanceIndication, ArcIndexs[i], _client);
                    BindCell(vacantCell);
                    return validPosition;
                }
            } else if (cellDict.Count == 0) {
                Vector2 validArcCenter = SectionCell.SectionCellCoordCenterWithRandom(distanceIndication, ArcIndexs[i], Transform);
                validPosition = inSation ?
                    WorldPositionDependHostPresentPosition(validArcCenter) :
                    WorldPositionDependHostFuturePosition(validArcCenter);
                if (IsValidPosition(validPosition)) {
                    // front-partitial-search success
                    SectionCell vacantCell = CreateSectionCell(distanceIndication, ArcIndexs[i], _client);
                    BindCell(vacantCell);
                    return validPosition;
                }
            } else {
                ReCalcBindSectionCell(cellDict);
                if (cellDict.Count == 0) {
                    Vector2 validArcCenter = SectionCell.SectionCellCoordCenterWithRandom(distanceIndication, ArcIndexs[i], Transform);
                    validPosition = inSation ?
                        WorldPositionDependHostPresentPosition(validArcCenter) :
                        WorldPositionDependHostFuturePosition(validArcCenter);
                    if (IsValidPosition(validPosition)) {
                        // front-partitial-search success
                        SectionCell vacantCell = CreateSectionCell(distanceIndication, ArcIndexs[i], _client);
                        BindCell(vacantCell);
                        return validPosition;
                    }
                } else {
                    if (backupPosition3 == SectionCell.ERRORPOSITIONVEC3) {
                        Vector2 validArcCenter = SectionCell.SectionCellCoordCenterWithRandom(distanceIndication, ArcIndexs[i], Transform);
                        validPosition = inSation ?
                            WorldPositionDependHostPresentPosition(validArcCenter) :
                            WorldPositionDependHostFuturePosition(validArcCenter);
                        if (IsValidPosition(validPosition)) {
                            backupPosition3 = validPosition;
                            maxCalcDistanceIndication = distanceIndication;
                            maxCalcArcIndication = ArcIndexs[i];
                        }
                    }
                }
            }
        }

        // back-up 4 : pos : 探索所有扩展所有弧，找到距离尽量短的可用真实位置
        if (backupPosition3 != SectionCell.ERRORPOSITIONVEC3) {
            SectionCell vacantCell = CreateSectionCell(maxCalcDistanceIndication, maxCalcArcIndication, _client);
            BindCell(vacantCell);
            return backupPosition3;
        } else {
            SectionCell vacantCell = CreateSectionCell(distanceIndication, arcIndication, _client);
            BindCell(vacantCell);
            return backupPosition;
        }
    }

    #endregion

    #region config
    private static readonly uint AutoCreateStepCount = 4;
    public static readonly string SpaceCalcHelperName = "SpaceHelper";

    #endregion

    #region private(field and method)
    private Dictionary<SectionCell.DistanceMark, Dictionary<int, Dictionary<ulong, SectionCell>>> SpaceSectionDict = new Dictionary<SectionCell.DistanceMark, Dictionary<int, Dictionary<ulong, SectionCell>>>();
    private List<SectionCell> AllBindSectionCells = new List<SectionCell>();
    private List<SectionCell> SectionCellsListValid = new List<SectionCell>();
    private Dictionary<ulong, SectionCell> BindCharacterSectionCellDict = new Dictionary<ulong, SectionCell>();
    private List<int> ArcIndexs = new List<int>();
    private Stack<SectionCell> mAvailableSpaceSectionCellStack = new Stack<SectionCell>();

    private SectionCell CreateSectionCell(SectionCell.DistanceMark _distanceIndicator, int _arcIndicator, iCharacterControllerBaseInterface _caller) {
        SectionCell newCell = GetSectionCell();
        newCell.HostReCalcTimeMark = Host.FutureSectionCellTime;
        newCell.ClientReCalcTimeMark = _caller.FutureSectionCellTime;
        newCell.ClientID = _caller.ID;
        newCell.ClientController = _caller;
        newCell.SectionCellDistanceMarkIndicatorValue = _distanceIndicator;
        newCell.SectionCellArcIndicatorValue = _arcIndicator;
        newCell.IsValid = true;
        newCell.BindSectionCell = null;
        return newCell;
    }
    private SectionCell GetSectionCell() {
        if (mAvailableSpaceSectionCellStack.Count == 0) {
            for (int i = 0; i < AutoCreateStepCount; i++) {
                mAvailableSpaceSectionCellStack.Push(SimpleObjectPoolManager.Instance.GetObject<SectionCell>(16, 16, 0));
            }
        }
        return mAvailableSpaceSectionCellStack.Pop();
    }
    private void DiscarSectionCell(SectionCell _cell) {
        _cell.Reset();
        mAvailableSpaceSectionCellStack.Push(_cell);
    }
    private SectionCell CloneSectionCell(SectionCell _sourceCell) {
        SectionCell cell = GetSectionCell();
        cell.HostReCalcTimeMark = _sourceCell.HostReCalcTimeMark;
        cell.ClientReCalcTimeMark = _sourceCell.ClientReCalcTimeMark;
        cell.ClientID = _sourceCell.ClientID;
        cell.ClientController = _sourceCell.ClientController;
        cell.SectionCellDistanceMarkIndicatorValue = _sourceCell.SectionCellDistanceMarkIndicatorValue;
        cell.SectionCellArcIndicatorValue = _sourceCell.SectionCellArcIndicatorValue;
        cell.IsValid = true;
        cell.BindSectionCell = null;
        return cell;
    }

    private Vector3 WorldPositionDependHostFuturePosition(Vector2 _relativePos) {
        Vector3 newTargetRelativePos = Vector3.zero;
        newTargetRelativePos.x = _relativePos.x;
        newTargetRelativePos.z = _relativePos.y;
        return Host.FutureSectionCellPosition + newTargetRelativePos;
    }
    private Vector3 WorldPositionDependHostPresentPosition(Vector2 _relativePos) {
        Vector3 newTargetRelativePos = Vector3.zero;
        newTargetRelativePos.x = _relativePos.x;
        newTargetRelativePos.z = _relativePos.y;
        return Host.PresentSectionCellPosition + newTargetRelativePos;
    }

    private void BindCell(SectionCell _cell) {
        AddSectionCellToSectionCellDict(_cell);
        AddSectionCellToBindCharacterSectionCellDict(_cell);
        AllBindSectionCells.Add(_cell);
        _cell.IsValid = true;
    }
    private void DelCellFromTable(SectionCell _cell) {
        if (_cell.InTable) {
            RemoveSectionCellFromSectionCellDict(_cell);
        }
        if (_cell.InBindTable) {
            RemoveSectionCellFromBindCharacterSectionCellDict(_cell);
        }
        _cell.IsValid = false;
    }

    private static bool IsValidPosition(Vector3 _pos) {
        return NavigationCommon.IsValidGrid(_pos.x, _pos.z);
    }

    private List<SectionCell> _DeleteCells = new List<SectionCell>();
    private List<SectionCell> _AddCells = new List<SectionCell>();
    private void ReCalcBindSectionCell(Dictionary<ulong, SectionCell> _cellDict) {
        if (_cellDict == null) {
            return;
        }
        if (_cellDict.Count == 0) {
            return;
        }

        if (_DeleteCells.Count > 0) {
            _DeleteCells.Clear();
        }
        if (_AddCells.Count > 0) {
            _AddCells.Clear();
        }
        foreach (KeyValuePair<ulong, SectionCell> cell in _cellDict) {
            // 以寻路主体角色为基准
            SectionCell oldcell = cell.Value;
            if (cCharacterManager.SkillValidCharacter(null, oldcell.ClientID, false)) {
                // 当角色存活并且进行了转身移动，那么距离会发生变更导致索引也发生变更
                float distanceValue = DistanceHostPresentPositionWithClientFuturePosition(oldcell.ClientController);
                if (distanceValue < SectionCell.DISTANCEMAX) {
                    SectionCell.DistanceMark distanceIndication = SectionCell.DistanceMark.DistanceMark_OutRang;
                    int arcIndication = SectionCell.ERRORARCINDICATOR;
                    CalcSectionCellCoordDependHostPresentPosition(oldcell.ClientController.FutureSectionCellPosition, distanceValue, ref distanceIndication, ref arcIndication);
                    oldcell.HostReCalcTimeMark = Host.FutureSectionCellTime;
                    oldcell.ClientReCalcTimeMark = oldcell.ClientController.FutureSectionCellTime;
                    if (oldcell.SectionCellDistanceMarkIndicatorValue != distanceIndication ||
                        oldcell.SectionCellArcIndicatorValue != arcIndication) {
                        if (oldcell.InTable) {
                            // mark to delete
                            oldcell.IsValid = false;
                            _DeleteCells.Add(oldcell);
                        }
                        SectionCell newCell = CloneSectionCell(oldcell);
                        newCell.SectionCellDistanceMarkIndicatorValue = distanceIndication;
                        newCell.SectionCellArcIndicatorValue = arcIndication;
                        // mark to add
                        _AddCells.Add(newCell);
                    }
                } else {
                    oldcell.IsValid = false;
                    _DeleteCells.Add(oldcell);
                }
            } else {
                oldcell.IsValid = false;
                _DeleteCells.Add(oldcell);
            }
        }

        if (_DeleteCells.Count > 0) {
            for (int i = 0; i < _DeleteCells.Count; i++) {
                DelCellFromTable(_DeleteCells[i]);
            }
        }
        if (_AddCells.Count > 0) {
            for (int i = 0; i < _AddCells.Count; i++) {
                BindCell(_AddCells[i]);
            }
        }
    }
    public Dictionary<ulong, SectionCell> GetCellDict(SectionCell.DistanceMark _distanceIndicator, int _arcIndicator) {
        if (SpaceSectionDict.ContainsKey(_distanceIndicator)) {
            Dictionary<int, Dictionary<ulong, SectionCell>> distanceDict = SpaceSectionDict[_distanceIndicator];
            if (distanceDict.ContainsKey(_arcIndicator)) {
                return distanceDict[_arcIndicator];
            } else {
                return null;
            }
        } else {
            return null;
        }
    }
    private void TimerCalcAllSectionCell() {
        if (SectionCellsListValid.Count > 0) {
            SectionCellsListValid.Clear();
        }
        if (AllBindSectionCells.Count > 0) {
            for (int i = 0; i < AllBindSectionCells.Count; i++) {
                AllBindSectionCells[i].IsValid = false;
            }
        }
        // 获取所有角色的当前section
        if (cCharacterManager.HasValidCharacter) {
            List<iCharacterControllerBaseInterface> cache = cCharacterManager.All;
            for (int i = 0; i < cache.Count; i++) {
                iCharacterControllerBaseInterface cacheTarget = cache[i];
                if (cacheTarget.AvailableTarget) {
                    if (IsMaster(cacheTarget.ID)) {
                        // invalid host
                        continue;
                    }
                    // 当角色存活并且进行了转身移动，那么距离会发生变更导致索引也发生变更
                    if (BindCharacterSectionCellDict.ContainsKey(cacheTarget.ID)) {
                        // load old
                        // 替换或者保持
                        SectionCell oldCell = BindCharacterSectionCellDict[cacheTarget.ID];
                        if (oldCell.ClientReCalcTimeMark != cacheTarget.FutureSectionCellTime ||
                            oldCell.HostReCalcTimeMark != Host.FutureSectionCellTime) {
                            float distanceValue = DistanceHostFuturePositionWithClientFuturePosition(cacheTarget);
                            // 由于角色可能已经远离寻路主体,导致不存在的情况.
                            if (distanceValue < SectionCell.DISTANCEMAX) {
                                SectionCell.DistanceMark distanceIndication = SectionCell.DistanceMark.DistanceMark_OutRang;
                                int arcIndication = SectionCell.ERRORARCINDICATOR;
                                // 用客户端的将来位置作为计算索引
                                CalcSectionCellCoordDependHostFuturePosition(cacheTarget.FutureSectionCellPosition, distanceValue, ref distanceIndication, ref arcIndication);
                                oldCell.HostReCalcTimeMark = Host.FutureSectionCellTime;
                                oldCell.ClientReCalcTimeMark = cacheTarget.FutureSectionCellTime;
                                if (oldCell.SectionCellDistanceMarkIndicatorValue == distanceIndication &&
                                    oldCell.SectionCellArcIndicatorValue == arcIndication) {
                                    // no replace
                                    oldCell.IsValid = true;
                                    SectionCellsListValid.Add(oldCell);
                                } else {
                                    // replace
                                    SectionCell newCell = CloneSectionCell(oldCell);
                                    DelCellFromTable(oldCell);
                                    newCell.SectionCellDistanceMarkIndicatorValue = distanceIndication;
                                    newCell.SectionCellArcIndicatorValue = arcIndication;
                                    BindCell(newCell);
                                    SectionCellsListValid.Add(newCell);
                                }
                            } else {
                                DelCellFromTable(oldCell);
                            }
                        } else {
                            // no replace
                            oldCell.IsValid = true;
                            SectionCellsListValid.Add(oldCell);
                        }
                    } else {
                        // first one
                        float distanceValue = DistanceHostFuturePositionWithClientFuturePosition(cacheTarget);
                        if (distanceValue < SectionCell.DISTANCEMAX) {
                            SectionCell.DistanceMark distanceIndication = SectionCell.DistanceMark.DistanceMark_OutRang;
                            int arcIndication = SectionCell.ERRORARCINDICATOR;
                            CalcSectionCellCoordDependHostFuturePosition(cacheTarget.FutureSectionCellPosition, distanceValue, ref distanceIndication, ref arcIndication);
                            SectionCell newCell = CreateSectionCell(distanceIndication, arcIndication, cacheTarget);
                            BindCell(newCell);
                            SectionCellsListValid.Add(newCell);
                        }
                    }
                }
            }
        }
        // 检查对应的section是否存在无效的section cell, 如果存在，则删除.
        if (AllBindSectionCells.Count > 0) {
            for (int i = 0; i < AllBindSectionCells.Count; i++) {
                SectionCell oldCell = AllBindSectionCells[i];
                if (!oldCell.IsValid) {
                    DelCellFromTable(oldCell);
                    DiscarSectionCell(oldCell);
                }
            }
            AllBindSectionCells.Clear();
        }

        List<SectionCell> tolist = AllBindSectionCells;
        AllBindSectionCells = SectionCellsListValid;
        SectionCellsListValid = tolist;
    }
    private void CalcSectionCellCoordDependHostFuturePosition(Vector3 _clientSectionCellPos, float _distance, ref SectionCell.DistanceMark _distanceIndicator, ref int _arcIndicator) {
        _clientSectionCellPos.y = 0;
        Vector3 worldPosition = Host.FutureSectionCellPosition;
        worldPosition.y = 0;
        Transform.position = worldPosition;
        Transform.LookAt(_clientSectionCellPos);
        float axisY = Transform.eulerAngles.y;
        if (axisY < 0) { axisY = 360 + axisY; }
        if (axisY > 360) { axisY -= 360; }
        SectionCell.SectionCellCoord(_distance, axisY, ref _distanceIndicator, ref _arcIndicator);
    }
    private void CalcSectionCellCoordDependHostPresentPosition(Vector3 _clientSectionCellPos, float _distance, ref SectionCell.DistanceMark _distanceIndicator, ref int _arcIndicator) {
        _clientSectionCellPos.y = 0;
        Vector3 worldPosition = Host.PresentSectionCellPosition;
        worldPosition.y = 0;
        Transform.position = worldPosition;
        Transform.LookAt(_clientSectionCellPos);
        float axisY = Transform.eulerAngles.y;
        if (axisY < 0) { axisY = 360 + axisY; }
        if (axisY > 360) { axisY -= 360; }
        SectionCell.SectionCellCoord(_distance, axisY, ref _distanceIndicator, ref _arcIndicator);
    }
    private float DistanceHostFuturePositionWithClientFuturePosition(iCharacterControllerBaseInterface _client) {
        Vector3 client_futureSectionCellPostion = _client.FutureSectionCellPosition;
        Vector3 host_NextFrameRange = Host.FutureSectionCellPosition;
        return Vector3.Distance(client_futureSectionCellPostion, host_NextFrameRange);
    }
    private float DistanceHostPresentPositionWithClientFuturePosition(iCharacterControllerBaseInterface _client) {
        Vector3 client_futureSectionCellPostion = _client.FutureSectionCellPosition;
        Vector3 host_presentSectionCellPosition = Host.PresentSectionCellPosition;
        return Vector3.Distance(client_futureSectionCellPostion, host_presentSectionCellPosition);
    }
    private float DistanceHostFuturePositionWithClientPresentPosition(iCharacterControllerBaseInterface _client) {
        Vector3 client_presentSectionCellPosition = _client.PresentSectionCellPosition;
        Vector3 host_NextFrameRange = Host.FutureSectionCellPosition;
        return Vector3.Distance(client_presentSectionCellPosition, host_NextFrameRange);
    }
    private void AddSectionCellToSectionCellDict(SectionCell _cell) {
        if (SpaceSectionDict.ContainsKey(_cell.SectionCellDistanceMarkIndicatorValue)) {
            Dictionary<int, Dictionary<ulong, SectionCell>> distanceDict = SpaceSectionDict[_cell.SectionCellDistanceMarkIndicatorValue];
            if (distanceDict.ContainsKey(_cell.SectionCellArcIndicatorValue)) {
                Dictionary<ulong, SectionCell> arcDict = distanceDict[_cell.SectionCellArcIndicatorValue];
                arcDict.Add(_cell.ClientID, _cell);
                _cell.BindSectionCell = arcDict;
            } else {
                Dictionary<ulong, SectionCell> arcDict = new Dictionary<ulong, SectionCell>();
                arcDict.Add(_cell.ClientID, _cell);
                distanceDict.Add(_cell.SectionCellArcIndicatorValue, arcDict);
                _cell.BindSectionCell = arcDict;
            }
        } else {
            Dictionary<int, Dictionary<ulong, SectionCell>> distanceDict = new Dictionary<int, Dictionary<ulong, SectionCell>>();
            Dictionary<ulong, SectionCell> arcDict = new Dictionary<ulong, SectionCell>();
            arcDict.Add(_cell.ClientID, _cell);
            distanceDict.Add(_cell.SectionCellArcIndicatorValue, arcDict);
            SpaceSectionDict.Add(_cell.SectionCellDistanceMarkIndicatorValue, distanceDict);
            _cell.BindSectionCell = arcDict;
        }
        _cell.InTable = true;
    }
    private void RemoveSectionCellFromSectionCellDict(SectionCell _cell) {
        _cell.BindSectionCell.Remove(_cell.ClientID);
        _cell.InTable = false;
        _cell.BindSectionCell = null;
    }
    private void AddSectionCellToBindCharacterSectionCellDict(SectionCell _cell) {
        BindCharacterSectionCellDict.Add(_cell.ClientID, _cell);
        _cell.InBindTable = true;
    }
    private void RemoveSectionCellFromBindCharacterSectionCellDict(SectionCell _cell) {
        BindCharacterSectionCellDict.Remove(_cell.ClientID);
        _cell.InBindTable = false;
    }
    private void ClearAll() {
        if (AllBindSectionCells.Count > 0) {
            for (int i = 0; i < AllBindSectionCells.Count; i++) {
                if (AllBindSectionCells[i].InTable) {
                    RemoveSectionCellFromSectionCellDict(AllBindSectionCells[i]);
                }
                DiscarSectionCell(AllBindSectionCells[i]);
            }
            AllBindSectionCells.Clear();
        }
        if (mAvailableSpaceSectionCellStack.Count > 0) {
            while (true) {
                if (mAvailableSpaceSectionCellStack.Count == 0) {
                    break;
                }
                SimpleObjectPoolManager.Instance.Discard<SectionCell>(mAvailableSpaceSectionCellStack.Pop());
            }
        }
        if (BindCharacterSectionCellDict.Count > 0) {
            BindCharacterSectionCellDict.Clear();
        }
        if (SectionCellsListValid.Count > 0) {
            SectionCellsListValid.Clear();
        }
        if (ArcIndexs.Count > 0) {
            ArcIndexs.Clear();
        }
        if (_DeleteCells.Count > 0) {
            _DeleteCells.Clear();
        }
        if (_AddCells.Count > 0) {
            _AddCells.Clear();
        }
    }
    #endregion

    #region main property and method
    private iCharacterControllerBaseInterface mMaster;
    public iCharacterControllerBaseInterface Host {
        get { return mMaster; }
    }

    private ulong mMasterID;
    public ulong MasterID {
        get { return mMasterID; }
    }
    public bool IsMaster(ulong _id) {
        if (_id == 0) {
            return false;
        }
        return _id == mMasterID;
    }

    public void TimerCalc() {
        if (mExecCalcProcess) {
            TimerCalcAllSectionCell();
        }
    }

    public void BindCharacter(iCharacterControllerBaseInterface _master) {
        mMaster = _master;
        mMasterID = _master.ID;
        Helper.gameObject.SetActive(true);
        Helper.StartCalc();
    }

    public void UnbindCharacter() {
        ClearAll();
        Helper.StopCalc();
        Helper.gameObject.SetActive(false);
        mMaster = null;
        mMasterID = 0;
    }
    #endregion

    #region helper
    private SpaceSectionUnitHelper Helper;

    private bool mExecCalcProcess = true;
    public bool ExecCalc {
        get { return mExecCalcProcess; }
        set { mExecCalcProcess = value; }
    }

    public Transform Transform {
        get { return Helper.gameObject.transform; }
    }

    public static SpaceSectionUnitHelper CreateHelper() {
        GameObject calcObj = new GameObject();
        UnityLayerAndTags.ProcessLogicGameObjectSetting(calcObj, SpaceCalcHelperName);
        calcObj.transform.parent = SpaceSectionUnitManager.Root.transform;

        SpaceSectionUnitHelper _helper = calcObj.AddComponent<SpaceSectionUnitHelper>();

        return _helper;
    }
    #endregion

    #region ISimpleObjectInterface
    public override void InitObject() {
        Helper = CreateHelper();
        Helper.Master = this;
        Helper.gameObject.SetActive(false);
    }

    public override void Destory() {
        if (Helper != null) {
            GameObject.Destroy(Helper.gameObject);
        }
    }
    #endregion

}
