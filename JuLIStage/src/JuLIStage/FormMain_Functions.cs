/*
 * Commands a motorised XYZ stage through the serial object m_Serial and, while a move runs, feeds
 * an estimated position to CheckStagePosition so the display follows the motion. StageAllMove,
 * StageBothMove and the two StageSingleMove overloads are the low-level movers. Each reads the
 * position, passes every distance through StageMoveDistance and sends one request. Each then polls
 * shared flags on m_Serial until a move response, a serial failure, a limit-sensor error, a pause
 * or a timeout ends the wait. StagePositionDualMove and StagePositionEachMove build on these
 * movers: they take the offset between the current position and a saved target, move to cancel it,
 * and repeat until the offset falls within a tolerance. WellPlateMoveThread maps a point on the
 * plate preview to stage coordinates and hands the offset to StageMove.
 */
namespace JuLIStage {
    using OpenCvSharp;
    using OpenCvSharp.Extensions;
    using OpenCvSharp.Internal;
    using OpenCvSharp.Internal.Vectors;
    using System;
    using System.Diagnostics;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Drawing.Imaging;
    using System.Media;
    using System.Net.NetworkInformation;
    using System.Runtime.CompilerServices;
    using System.Threading;
    using System.Windows.Forms;
    using System.Windows.Forms.DataVisualization.Charting;
    using System.Xml.Serialization;

    public partial class FormMain : Form {
        /// <summary>
        /// Moves X, Y and Z in one combined request. When waitreponse is false it returns right
        /// after sending, with a clone of the cached m_Serial position rather than a fresh read.
        /// When waitreponse is true it blocks the calling thread until the wait loop ends, then
        /// returns a freshly read position.
        /// </summary>
        public PLATEPOINT StageAllMove(Global.STAGE_DIRECTION Xdirection, int Xdistance, Global.STAGE_DIRECTION Ydirection, int Ydistance, Global.STAGE_DIRECTION Zdirection, int Zdistance, bool bSingleMotion, bool waitreponse, bool bPositionCheck) {
            int nRequireMoveTime = -1;
            bool bResult;
            // The position is read before anything is sent. If that read fails, no request is made
            // and only the log entry below marks the failure.
            PLATEPOINT Oldpoint = this.StagePositionRead(true, true, out bResult);
            // point is a frozen copy of the start position. Every progress estimate below is
            // measured from it, while Oldpoint gets overwritten.
            PLATEPOINT point = Oldpoint.Clone() as PLATEPOINT;
            if (bResult) {
                // Each requested distance is replaced by StageMoveDistance's result for that axis,
                // computed against the start position. The request, the timeout and the display
                // clamps all use these adjusted values.
                Xdistance = this.StageMoveDistance(Oldpoint, Global.STAGE_AXIS.X, Xdirection, Xdistance, true, false);
                Ydistance = this.StageMoveDistance(Oldpoint, Global.STAGE_AXIS.Y, Ydirection, Ydistance, true, false);
                Zdistance = this.StageMoveDistance(Oldpoint, Global.STAGE_AXIS.Z, Zdirection, Zdistance, true, false);
                this.m_Serial.StageXYZMoveRequest(Xdirection, Xdistance, Ydirection, Ydistance, Zdirection, Zdistance, bSingleMotion);
                if (waitreponse) {
                    // From here Oldpoint is a scratch object that receives the estimated X and Y
                    // for display; it no longer holds the start position.
                    Oldpoint = this.m_Serial.m_StagePosition.Clone() as PLATEPOINT;
                    // The timeout in seconds comes from the X and Y distances only and is raised
                    // to at least 5. A move whose X and Y distances give a short time still waits
                    // up to 5 seconds.
                    nRequireMoveTime = this.GetMoveTime(Xdistance, Ydistance);
                    System.DateTime startTime = System.DateTime.Now;
                    double elapsedTime = 0;
                    double elapsedSecond = 0;
                    if (nRequireMoveTime < 5) {
                        nRequireMoveTime = 5;
                    }
                    do {
                        // Polls every 50 ms. Each pass can end the wait early on a limit-sensor
                        // error, or once the elapsed seconds reach the timeout; the timeout only
                        // logs and does not stop the stage.
                        System.Threading.Thread.Sleep(50);
                        if (m_bOccurLimitSensorError) {
                            break;
                        }
                        elapsedTime = System.Math.Abs(System.DateTime.Now.Subtract(startTime).TotalSeconds);
                        if (elapsedTime >= nRequireMoveTime) {
                            this.PrintLog("@@@@@@@ StageAllMove fail: time out");
                            break;
                        }
                        // Skips the estimate when the clock has not advanced since the previous
                        // pass.
                        if (elapsedSecond != elapsedTime) {
                            elapsedSecond = elapsedTime;
                            // Each estimate grows linearly with elapsed seconds divided by an axis
                            // constant: X and Y share one divisor and Z uses a larger one, so Z
                            // advances more slowly. The amount is added for P and subtracted for
                            // M.
                            int movByteX = (Xdirection == Global.STAGE_DIRECTION.P) ? point.X + (int)(elapsedTime / 0.00017644863692112267) : point.X - (int)(elapsedTime / 0.00017644863692112267);
                            int movByteY = (Ydirection == Global.STAGE_DIRECTION.P) ? point.Y + (int)(elapsedTime / 0.00017644863692112267) : point.Y - (int)(elapsedTime / 0.00017644863692112267);
                            int movByteZ = (Zdirection == Global.STAGE_DIRECTION.P) ? point.Z + (int)(elapsedTime / 0.0005000000237487257) : point.Z - (int)(elapsedTime / 0.0005000000237487257);
                            // Clamps each estimate at the commanded end point so the display never
                            // runs past it. For example, start X 1000, direction P and distance
                            // 200 cap the estimate at 1200 however long the wait lasts.
                            if (Xdirection == Global.STAGE_DIRECTION.P && movByteX > point.X + Xdistance) {
                                movByteX = point.X + Xdistance;
                            } else if (Xdirection == Global.STAGE_DIRECTION.M && movByteX < point.X - Xdistance) {
                                movByteX = point.X - Xdistance;
                            }
                            if (Ydirection == Global.STAGE_DIRECTION.P && movByteY > point.Y + Ydistance) {
                                movByteY = point.Y + Ydistance;
                            } else if (Ydirection == Global.STAGE_DIRECTION.M && movByteY < point.Y - Ydistance) {
                                movByteY = point.Y - Ydistance;
                            }
                            if (Zdirection == Global.STAGE_DIRECTION.P && movByteZ > point.Z + Zdistance) {
                                movByteZ = point.Z + Zdistance;
                            } else if (Zdirection == Global.STAGE_DIRECTION.M && movByteZ < point.Z - Zdistance) {
                                movByteZ = point.Z - Zdistance;
                            }
                            Oldpoint.X = movByteX;
                            Oldpoint.Y = movByteY;
                            // Only X and Y of the estimate are written into Oldpoint before
                            // CheckStagePosition receives it.
                            CheckStagePosition(Oldpoint);
                        }
                    } while (!m_Serial.m_ResponseStatus.m_bStageMoveReponse && !m_Serial.m_bSerialFail);
                    // However the wait ended, a fresh read supplies the returned position, and
                    // that position is also shown through CheckStagePosition.
                    PLATEPOINT returnPoint = this.StagePositionRead(true, true, out bResult);
                    CheckStagePosition(returnPoint);
                    return returnPoint;
                }
            } else {
                this.PrintLog(string.Format("#########################StageAllMove read fail1, break!!!!", new object[] {  }));
            }
            // Reached when waitreponse is false or when the first read failed.
            return this.m_Serial.m_StagePosition.Clone() as PLATEPOINT;
        }
        /// <summary>
        /// Moves X and Y together in one request. Unlike StageAllMove, it reads the start position
        /// from the device only when waitreponse is true; otherwise the cached m_Serial position is
        /// used as is and the request goes out at once. Its wait also ends on a timelapse pause,
        /// and the final read is returned without a CheckStagePosition call.
        /// </summary>
        public PLATEPOINT StageBothMove(Global.STAGE_DIRECTION Xdirection, int Xdistance, Global.STAGE_DIRECTION Ydirection, int Ydistance, bool bSingleMotion, bool waitreponse, bool bPositionCheck) {
            int nRequireMoveTime = -1;
            PLATEPOINT Oldpoint = this.m_Serial.m_StagePosition.Clone() as PLATEPOINT;
            bool bResult = false;
            if (waitreponse) {
                Oldpoint = this.StagePositionRead(true, true, out bResult);
            } else {
                bResult = true;
            }
            // If Oldpoint is null, point falls back to a clone of the cached position.
            PLATEPOINT point = (null != Oldpoint) ? (Oldpoint.Clone() as PLATEPOINT) : (this.m_Serial.m_StagePosition.Clone() as PLATEPOINT);
            if (bResult) {
                Xdistance = this.StageMoveDistance(Oldpoint, Global.STAGE_AXIS.X, Xdirection, Xdistance, true, false);
                Ydistance = this.StageMoveDistance(Oldpoint, Global.STAGE_AXIS.Y, Ydirection, Ydistance, true, false);
                this.m_Serial.StageXYMoveRequest(Xdirection, Xdistance, Ydirection, Ydistance, bSingleMotion);
                if (waitreponse) {
                    Oldpoint = this.m_Serial.m_StagePosition.Clone() as PLATEPOINT;
                    nRequireMoveTime = this.GetMoveTime(Xdistance, Ydistance);
                    System.DateTime startTime = System.DateTime.Now;
                    double elapsedTime = 0;
                    double elapsedSecond = 0;
                    if (nRequireMoveTime < 5) {
                        nRequireMoveTime = 5;
                    }
                    do {
                        System.Threading.Thread.Sleep(50);
                        if (m_bOccurLimitSensorError) {
                            break;
                        }
                        elapsedTime = System.Math.Abs(System.DateTime.Now.Subtract(startTime).TotalSeconds);
                        if (elapsedTime >= nRequireMoveTime) {
                            this.PrintLog("@@@@@@@ StageBothMove fail: time out");
                            break;
                        }
                        // A timelapse pause ends the wait without sending a stop request; the
                        // position is still re-read below.
                        if (TimelapsePauseCheck()) {
                            break;
                        }
                        if (elapsedSecond != elapsedTime) {
                            elapsedSecond = elapsedTime;
                            // The estimates stay in double through the clamp and are truncated to
                            // int only when written to Oldpoint.
                            double movByteX = (Xdirection == Global.STAGE_DIRECTION.P) ? point.X + elapsedTime / 0.00017644863692112267 : point.X - elapsedTime / 0.00017644863692112267;
                            double movByteY = (Ydirection == Global.STAGE_DIRECTION.P) ? point.Y + elapsedTime / 0.00017644863692112267 : point.Y - elapsedTime / 0.00017644863692112267;
                            
                            if (Xdirection == Global.STAGE_DIRECTION.P && movByteX > point.X + Xdistance) {
                                movByteX = point.X + Xdistance;
                            } else if (Xdirection == Global.STAGE_DIRECTION.M && movByteX < point.X - Xdistance) {
                                movByteX = point.X - Xdistance;
                            }
                            if (Ydirection == Global.STAGE_DIRECTION.P && movByteY > point.Y + Ydistance) {
                                movByteY = point.Y + Ydistance;
                            } else if (Ydirection == Global.STAGE_DIRECTION.M && movByteY < point.Y - Ydistance) {
                                movByteY = point.Y - Ydistance;
                            }
                            Oldpoint.X = (int)movByteX;
                            Oldpoint.Y = (int)movByteY;
                            CheckStagePosition(Oldpoint);
                        }
                    } while (!m_Serial.m_ResponseStatus.m_bStageMoveReponse && !m_Serial.m_bSerialFail);
                    PLATEPOINT returnPoint = this.StagePositionRead(true, true, out bResult);
                    return returnPoint;
                }
            } else {
                this.PrintLog(string.Format("#########################StageBothMove read fail1, break!!!!", new object[] {  }));
            }
            return this.m_Serial.m_StagePosition.Clone() as PLATEPOINT;
        }
        /// <summary>
        /// Relative move of a single axis by Distance in the given direction. It reads the start
        /// position only when waitreponse is true and forwards bApplySecondCondition to
        /// StageMoveDistance. With the default arguments it does not read, does not wait, and
        /// returns the cached position right after sending.
        /// </summary>
        private PLATEPOINT StageSingleMove(Global.STAGE_AXIS axis, Global.STAGE_DIRECTION direction, int Distance, bool bSingleMotion = true, bool waitreponse = false, bool bReadPosition = true, bool bApplySecondCondition = false) {
            int nRequireMoveTime = -1;
            PLATEPOINT Oldpoint = this.m_Serial.m_StagePosition.Clone() as PLATEPOINT;
            bool bResult = false;
            if (waitreponse) {
                Oldpoint = this.StagePositionRead(true, true, out bResult);
            } else {
                bResult = true;
            }
            if (bResult) {
                PLATEPOINT point = Oldpoint.Clone() as PLATEPOINT;
                if (axis == Global.STAGE_AXIS.X) {
                    // Only the chosen axis is passed through StageMoveDistance. An axis outside X,
                    // Y and Z keeps its raw distance.
                    Distance = this.StageMoveDistance(Oldpoint, Global.STAGE_AXIS.X, direction, Distance, true, bApplySecondCondition);
                } else if (axis == Global.STAGE_AXIS.Y) {
                    Distance = this.StageMoveDistance(Oldpoint, Global.STAGE_AXIS.Y, direction, Distance, true, bApplySecondCondition);
                } else if (axis == Global.STAGE_AXIS.Z) {
                    Distance = this.StageMoveDistance(Oldpoint, Global.STAGE_AXIS.Z, direction, Distance, true, bApplySecondCondition);
                    // A Z distance adjusted to zero or below returns the cached position without
                    // sending anything. X and Y have no such check and are sent even at 0.
                    if (Distance <= 0) {
                        return this.m_Serial.m_StagePosition.Clone() as PLATEPOINT;
                    }
                    // Z distances above 3 are rounded up to an even count: 5 becomes 6 and 6 stays
                    // 6. Values of 3 or less are left alone, so 3 stays 3.
                    if (Distance > 3) {
                        if (Distance % 2 != 0) {
                            Distance++;
                        }
                    }
                }
                // The fifth argument of StageMoveRequest is always false in this file.
                this.m_Serial.StageMoveRequest(axis, direction, Distance, bSingleMotion, false);
                if (waitreponse) {
                    Oldpoint = this.m_Serial.m_StagePosition.Clone() as PLATEPOINT;
                    // The timeout passes the single distance in the X slot of GetMoveTime, with
                    // the same 5-second floor as the two-axis movers.
                    nRequireMoveTime = this.GetMoveTime(Distance, 0);
                    if (nRequireMoveTime < 5) {
                        nRequireMoveTime = 5;
                    }
                    System.DateTime startTime = System.DateTime.Now;
                    double elapsedTime = 0;
                    double elapsedSecond = 0;
                    do {
                        // Polls every 10 ms, faster than the two-axis movers.
                        System.Threading.Thread.Sleep(10);
                        if (m_bOccurLimitSensorError) {
                            break;
                        }
                        elapsedTime = System.Math.Abs(System.DateTime.Now.Subtract(startTime).TotalSeconds);
                        if (elapsedTime >= nRequireMoveTime) {
                            this.PrintLog("@@@@@@@ StageSingleMove fail: time out");
                            break;
                        }
                        if (TimelapsePauseCheck()) {
                            break;
                        }
                        if (elapsedSecond != elapsedTime) {
                            elapsedSecond = elapsedTime;
                            // All three estimates are computed. Each axis branch then clamps its
                            // own estimate and resets the other two to the start values, so only
                            // the moving axis changes on screen.
                            double movByteX = (direction == Global.STAGE_DIRECTION.P) ? point.X + elapsedTime / 0.00017644863692112267 : point.X - elapsedTime / 0.00017644863692112267;
                            double movByteY = (direction == Global.STAGE_DIRECTION.P) ? point.Y + elapsedTime / 0.00017644863692112267 : point.Y - elapsedTime / 0.00017644863692112267;
                            double movByteZ = (direction == Global.STAGE_DIRECTION.P) ? point.Z + elapsedTime / 0.0005000000237487257 : point.Z - elapsedTime / 0.0005000000237487257;
                            if (axis == Global.STAGE_AXIS.X) {
                                if (direction == Global.STAGE_DIRECTION.P && movByteX > point.X + Distance) {
                                    movByteX = point.X + Distance;
                                } else if (direction == Global.STAGE_DIRECTION.M && movByteX < point.X - Distance) {
                                    movByteX = point.X - Distance;
                                }
                                movByteY = point.Y;
                                movByteZ = point.Z;
                            } else if (axis == Global.STAGE_AXIS.Y) {
                                if (direction == Global.STAGE_DIRECTION.P && movByteY > point.Y + Distance) {
                                    movByteY = point.Y + Distance;
                                } else if (direction == Global.STAGE_DIRECTION.M && movByteY < point.Y - Distance) {
                                    movByteY = point.Y - Distance;
                                }
                                movByteX = point.X;
                                movByteZ = point.Z;
                            } else if (axis == Global.STAGE_AXIS.Z) {
                                if (direction == Global.STAGE_DIRECTION.P && movByteZ > point.Z + Distance) {
                                    movByteZ = point.Z + Distance;
                                } else if (direction == Global.STAGE_DIRECTION.M && movByteZ < point.Z - Distance) {
                                    movByteZ = point.Z - Distance;
                                }
                                movByteX = point.X;
                                movByteY = point.Y;
                            }
                            // Only X and Y are written back, so a Z move leaves Oldpoint at its
                            // start values for display.
                            Oldpoint.X = (int)movByteX;
                            Oldpoint.Y = (int)movByteY;
                            CheckStagePosition(Oldpoint);
                        }
                    } while (!m_Serial.m_ResponseStatus.m_bStageMoveReponse && !m_Serial.m_bSerialFail);
                    PLATEPOINT returnPoint = this.StagePositionRead(true, true, out bResult);
                    return returnPoint;
                }
            } else {
                this.PrintLog(string.Format("#########################StageSingleMove1 read fail1, break!!!!", new object[] {  }));
            }
            return this.m_Serial.m_StagePosition.Clone() as PLATEPOINT;
        }
        /// <summary>
        /// Absolute move of one axis to PointValue. Direction and distance come from the difference
        /// between the current position and the target. With bReadPosition false, the cached
        /// position is the start point. bPositionCheck switches from the timed estimate to a closed
        /// loop that re-reads and re-sends corrections.
        /// </summary>
        public PLATEPOINT StageSingleMove(Global.STAGE_AXIS axis, int PointValue, bool bSingleMotion, bool waitreponse, bool bPositionCheck = false, bool bReadPosition = true) {
            int nRequireMoveTime = -1;
            PLATEPOINT Oldpoint = this.m_Serial.m_StagePosition.Clone() as PLATEPOINT;
            bool bResult = false;
            if (bReadPosition) {
                Oldpoint = this.StagePositionRead(true, true, out bResult);
            } else {
                bResult = true;
            }
            if (bResult) {
                PLATEPOINT point = Oldpoint.Clone() as PLATEPOINT;
                int Distance = 0;
                if (axis == Global.STAGE_AXIS.X) {
                    // Distance is current minus target, so a positive value means the axis must
                    // move toward M. For example, X at 1000 with target 800 gives 200 and M;
                    // target 1200 gives -200 and P.
                    Distance = Oldpoint.X - PointValue;
                } else if (axis == Global.STAGE_AXIS.Y) {
                    Distance = Oldpoint.Y - PointValue;
                } else if (axis == Global.STAGE_AXIS.Z) {
                    Distance = Oldpoint.Z - PointValue;
                }
                // A zero difference maps to P with a distance of 0.
                Global.STAGE_DIRECTION direction = (Distance > 0) ? Global.STAGE_DIRECTION.M : Global.STAGE_DIRECTION.P;
                if (axis == Global.STAGE_AXIS.X) {
                    // StageMoveDistance always receives the magnitude, and its last argument is
                    // true here, unlike the relative overload's default.
                    Distance = this.StageMoveDistance(Oldpoint, Global.STAGE_AXIS.X, direction, System.Math.Abs(Distance), true, true);
                } else if (axis == Global.STAGE_AXIS.Y) {
                    Distance = this.StageMoveDistance(Oldpoint, Global.STAGE_AXIS.Y, direction, System.Math.Abs(Distance), true, true);
                } else if (axis == Global.STAGE_AXIS.Z) {
                    Distance = this.StageMoveDistance(Oldpoint, Global.STAGE_AXIS.Z, direction, System.Math.Abs(Distance), true, true);
                    // As in the relative overload, a Z move adjusted to zero or below returns the
                    // cached position without a request, and Z distances above 3 are made even.
                    if (Distance <= 0) {
                        return this.m_Serial.m_StagePosition.Clone() as PLATEPOINT;
                    }
                    if (Distance > 3) {
                        if (Distance % 2 != 0) {
                            Distance++;
                        }
                    }
                }
                // The request is sent even when an X or Y distance came back as 0. In that case
                // the wait below is skipped and the cached position is returned.
                this.m_Serial.StageMoveRequest(axis, direction, System.Math.Abs(Distance), bSingleMotion, false);
                int moveRetryCount = 0;
                // Both operands are bool, so & evaluates both. The wait happens only for a nonzero
                // distance with waitreponse true.
                if (Distance != 0 & waitreponse) {
                    Oldpoint = this.m_Serial.m_StagePosition.Clone() as PLATEPOINT;
                    nRequireMoveTime = this.GetMoveTime(Distance, 0);
                    if (nRequireMoveTime < 5) {
                        nRequireMoveTime = 5;
                    }
                    System.DateTime startTime = System.DateTime.Now;
                    double elapsedTime = 0;
                    double elapsedSecond = 0;
                    // Closed-loop path: no estimate is animated. Each move response instead
                    // triggers a fresh read and, if needed, a correcting move toward PointValue.
                    if (bPositionCheck) {
                        // This loop has no sleep of its own and pauses only 30 ms after a move
                        // response. It ends on a serial failure, a limit error, a timeout, a
                        // pause, a failed read, a zero residual or a third correction.
                        do {
                            if (m_bOccurLimitSensorError) {
                                break;
                            }
                            elapsedTime = System.Math.Abs(System.DateTime.Now.Subtract(startTime).TotalSeconds);
                            if (elapsedTime >= nRequireMoveTime) {
                                this.PrintLog("@@@@@@@ StageSingleMove fail: time out");
                                break;
                            }
                            if (TimelapsePauseCheck()) {
                                break;
                            }
                            // Once the device reports the move done, the code waits 30 ms and
                            // measures how far the axis still is from PointValue.
                            if (m_Serial.m_ResponseStatus.m_bStageMoveReponse) {
                                System.Threading.Thread.Sleep(30);
                                bool bReadPositionResult = false;
                                PLATEPOINT secondPoint = this.StagePositionRead(true, true, out bReadPositionResult);
                                if (bReadPositionResult) {
                                    if (axis == Global.STAGE_AXIS.X) {
                                        Distance = secondPoint.X - PointValue;
                                    } else if (axis == Global.STAGE_AXIS.Y) {
                                        Distance = secondPoint.Y - PointValue;
                                    } else if (axis == Global.STAGE_AXIS.Z) {
                                        Distance = secondPoint.Z - PointValue;
                                    }
                                    // The residual gets its own direction, so an overshoot is
                                    // corrected by moving back the other way.
                                    direction = (Distance > 0) ? Global.STAGE_DIRECTION.M : Global.STAGE_DIRECTION.P;
                                    if (axis == Global.STAGE_AXIS.X) {
                                        Distance = this.StageMoveDistance(secondPoint, Global.STAGE_AXIS.X, direction, System.Math.Abs(Distance), true, true);
                                    } else if (axis == Global.STAGE_AXIS.Y) {
                                        Distance = this.StageMoveDistance(secondPoint, Global.STAGE_AXIS.Y, direction, System.Math.Abs(Distance), true, true);
                                    } else if (axis == Global.STAGE_AXIS.Z) {
                                        Distance = this.StageMoveDistance(secondPoint, Global.STAGE_AXIS.Z, direction, System.Math.Abs(Distance), true, true);
                                        // A Z residual goes through the same even rounding as the
                                        // first request. A residual of 0 does not return early
                                        // here; it reaches the break below instead.
                                        if (Distance > 3) {
                                            if (Distance % 2 != 0) {
                                                Distance++;
                                            }
                                        }
                                    }
                                    // A nonzero residual is sent again and counted. A zero
                                    // residual means the target was reached and the loop ends.
                                    if (System.Math.Abs(Distance) > 0) {
                                        this.m_Serial.StageMoveRequest(axis, direction, System.Math.Abs(Distance), bSingleMotion, false);
                                        moveRetryCount++;
                                        elapsedTime = 0;
                                    } else {
                                        break;
                                    }
                                } else {
                                    this.PrintLog(string.Format("#########################StageSingleMove Retry read fail1, break!!!!", new object[] {  }));
                                    break;
                                }
                            }
                            // Caps corrections at three re-sends. For example, residuals of 4, 2
                            // and 1 use up all three, and the loop stops without checking the
                            // result of the last one.
                            if (moveRetryCount >= 3) {
                                break;
                            }
                        } while (!m_Serial.m_bSerialFail);
                    } else {
                        // Open-loop path, like the relative overload, but it polls every 50 ms and
                        // clamps with the distance's magnitude.
                        do {
                            System.Threading.Thread.Sleep(50);
                            if (m_bOccurLimitSensorError) {
                                break;
                            }
                            elapsedTime = System.Math.Abs(System.DateTime.Now.Subtract(startTime).TotalSeconds);
                            if (elapsedTime >= nRequireMoveTime) {
                                this.PrintLog("@@@@@@@ StageSingleMove fail: time out");
                                break;
                            }
                            if (TimelapsePauseCheck()) {
                                break;
                            }
                            if (elapsedSecond != elapsedTime) {
                                elapsedSecond = elapsedTime;
                                double movByteX = (direction == Global.STAGE_DIRECTION.P) ? point.X + elapsedTime / 0.00017644863692112267 : point.X - elapsedTime / 0.00017644863692112267;
                                double movByteY = (direction == Global.STAGE_DIRECTION.P) ? point.Y + elapsedTime / 0.00017644863692112267 : point.Y - elapsedTime / 0.00017644863692112267;
                                double movByteZ = (direction == Global.STAGE_DIRECTION.P) ? point.Z + elapsedTime / 0.0005000000237487257 : point.Z - elapsedTime / 0.0005000000237487257;
                                if (axis == Global.STAGE_AXIS.X) {
                                    if (direction == Global.STAGE_DIRECTION.P && movByteX > point.X + System.Math.Abs(Distance)) {
                                        movByteX = point.X + System.Math.Abs(Distance);
                                    } else if (direction == Global.STAGE_DIRECTION.M && movByteX < point.X - System.Math.Abs(Distance)) {
                                        movByteX = point.X - System.Math.Abs(Distance);
                                    }
                                    movByteY = point.Y;
                                    movByteZ = point.Z;
                                } else if (axis == Global.STAGE_AXIS.Y) {
                                    if (direction == Global.STAGE_DIRECTION.P && movByteY > point.Y + System.Math.Abs(Distance)) {
                                        movByteY = point.Y + System.Math.Abs(Distance);
                                    } else if (direction == Global.STAGE_DIRECTION.M && movByteY < point.Y - System.Math.Abs(Distance)) {
                                        movByteY = point.Y - System.Math.Abs(Distance);
                                    }
                                    movByteX = point.X;
                                    movByteZ = point.Z;
                                } else if (axis == Global.STAGE_AXIS.Z) {
                                    if (direction == Global.STAGE_DIRECTION.P && movByteZ > point.Z + System.Math.Abs(Distance)) {
                                        movByteZ = point.Z + System.Math.Abs(Distance);
                                    } else if (direction == Global.STAGE_DIRECTION.M && movByteZ < point.Z - System.Math.Abs(Distance)) {
                                        movByteZ = point.Z - System.Math.Abs(Distance);
                                    }
                                    movByteX = point.X;
                                    movByteY = point.Y;
                                }
                                Oldpoint.X = (int)movByteX;
                                Oldpoint.Y = (int)movByteY;
                                CheckStagePosition(Oldpoint);
                            }
                        } while (!m_Serial.m_ResponseStatus.m_bStageMoveReponse && !m_Serial.m_bSerialFail);
                    }
                    // Both paths end with a fresh read, and that position is returned.
                    PLATEPOINT returnPoint = this.StagePositionRead(true, true, out bResult);
                    return returnPoint;
                }
            } else {
                this.PrintLog(string.Format("#########################StageSingleMove2 read fail1, break!!!!", new object[] {  }));
            }
            return this.m_Serial.m_StagePosition.Clone() as PLATEPOINT;
        }
        /// <summary>
        /// Drives the stage to the saved point and returns the remaining offset (current minus
        /// target) from the last successful read. If no offset was stored, it returns an all-zero
        /// PLATEPOINT; the result is an offset, not a position. X and Y move together through
        /// StageMove, and Z then follows through the relative StageSingleMove. Nothing moves unless
        /// threadinfo.m_bUseSavePoint is set.
        /// </summary>
        public PLATEPOINT StagePositionDualMove(STAGEMOVETHREADINFO threadinfo, PLATEPOINT point, bool bPositionCheck, bool bSecondLimit = false) {
            bool bReadResult = false;
            PLATEPOINT currentPoint = this.StagePositionRead(true, true, out bReadResult);
            PLATEPOINT ReturnPoint = new PLATEPOINT(0, 0, 0, 0, this.m_PreviewVesselInfo.m_VesselInfo, -1, null);
            PLATEPOINT OffsetPoint = null;
            if (bReadResult) {
                // The offset starts from the cached serial position, not from the value returned
                // by the read above.
                PLATEPOINT Oldpoint = this.m_Serial.m_StagePosition.Clone() as PLATEPOINT;
                this.PrintLog("# point start: [" + threadinfo.m_nPointIndex.ToString() + "]");
                int MoveFixRange = this.m_MoveFixRange;
                int retryCount = 0;
                // m_bForceCheck tightens the per-axis tolerance to 2; otherwise m_MoveFixRange
                // applies.
                if (threadinfo.m_bForceCheck) {
                    MoveFixRange = 2;
                }
                bool bErrorOccur = false;
                if (threadinfo.m_bUseSavePoint) {
                    // Each successful serial reconnect raises this count, so the pass budget can
                    // grow past threadinfo.m_nCheck.
                    int MoveRetryCount = threadinfo.m_nCheck;
                    // The offset is current minus target on each axis, and StageMove below
                    // receives it as is. For example, current X 5030 and target X 5000 give an X
                    // offset of 30.
                    OffsetPoint = new PLATEPOINT(Oldpoint.X - point.X, Oldpoint.Y - point.Y, Oldpoint.Z - point.Z, 0, this.m_PreviewVesselInfo.m_VesselInfo, -1, null);
                    // The loop runs while retryCount++ < MoveRetryCount, so an m_nCheck of 2
                    // allows up to three passes (retryCount 0, 1 and 2).
                    do {
                        if (m_bOccurLimitSensorError) {
                            break;
                        }
                        // Every pass after the first begins by stopping a move that errored or
                        // never reported completion. It then waits 500 ms and re-reads, so the
                        // offset reflects where the stage actually is.
                        if (retryCount > 0) {
                            if (TimelapsePauseCheck()) {
                                break;
                            }
                            if (m_Serial.m_ResponseStatus.m_bErrorReponse || !m_Serial.m_ResponseStatus.m_bStageMoveReponse) {
                                m_Serial.StageMoveStopRequest();
                                System.Threading.Thread.Sleep(500);
                            }
                            bool bPointReadResult = false;
                            Oldpoint = StagePositionRead(true, true, out bPointReadResult);
                            if (bPointReadResult) {
                                PrintLog(string.Format("#########################StagePositionDualMoveThread Retry @@ {0} / {1} / X:{2} Y:{3} Z:{4} --> X:{5} Y:{6} Z:{7}", retryCount, MoveRetryCount, point.X, point.Y, point.Z, Oldpoint.X, Oldpoint.Y, Oldpoint.Z));
                                OffsetPoint = new PLATEPOINT(Oldpoint.X - point.X, Oldpoint.Y - point.Y, Oldpoint.Z - point.Z, 0, m_PreviewVesselInfo.m_VesselInfo, -1, null);
                            } else {
                                PrintLog(string.Format("#########################StagePositionDualMoveThread Retry read fail1, break!!!!", new object[] {  }));
                                bErrorOccur = true;
                                break;
                            }
                        }
                        bErrorOccur = false;
                        if (TimelapsePauseCheck() || m_bOccurLimitSensorError) {
                            break;
                        }
                        // When all three axes are already within tolerance, no move is sent and
                        // this offset becomes the result.
                        if (OffsetPoint.AbsX <= MoveFixRange && OffsetPoint.AbsY <= MoveFixRange && OffsetPoint.AbsZ <= MoveFixRange) {
                            ReturnPoint = OffsetPoint;
                        } else {
                            // Without m_bZAxisCheck the Z offset is zeroed, so StageMove sees only
                            // X and Y.
                            if (!threadinfo.m_bZAxisCheck) {
                                OffsetPoint.Z = 0;
                            }
                            // This branch runs only when some axis is out of tolerance. StageMove
                            // then runs if X or Y is off at all, even by less than the tolerance.
                            if (OffsetPoint.AbsX > 0 || OffsetPoint.AbsY > 0) {
                                Oldpoint = StageMove(OffsetPoint, true, bPositionCheck, bSecondLimit);
                                // With m_bAckProcess on, a missing acknowledgement marks the pass
                                // as failed, which leads to the serial reconnect below.
                                if (m_bAckProcess && !m_Serial.m_ResponseStatus.m_bAckResponse) {
                                    PrintLog(string.Format("#########################StagePositionDualMoveThread Ack Process Error(X/Y Axis)", new object[] {  }));
                                    bErrorOccur = true;
                                }
                            }
                            if (TimelapsePauseCheck() || m_bOccurLimitSensorError) {
                                break;
                            }
                            // Z is corrected after X and Y from a fresh read, and only when it is
                            // off by more than 1. This fixed threshold does not depend on
                            // MoveFixRange.
                            if (!bErrorOccur && threadinfo.m_bZAxisCheck) {
                                if (Oldpoint != null) {
                                    bool bZAxisReadResult = false;
                                    Oldpoint = StagePositionRead(true, true, out bZAxisReadResult);
                                    if (TimelapsePauseCheck()) {
                                        break;
                                    }
                                    if (bZAxisReadResult) {
                                        OffsetPoint = new PLATEPOINT(Oldpoint.X - point.X, Oldpoint.Y - point.Y, Oldpoint.Z - point.Z, 0, m_PreviewVesselInfo.m_VesselInfo, -1, null);
                                        if (OffsetPoint.AbsZ > 1) {
                                            // A positive Z offset sends an M move of its magnitude
                                            // and a negative one a P move, with waiting on and the
                                            // caller's bPositionCheck and bSecondLimit passed as
                                            // bReadPosition and bApplySecondCondition.
                                            Oldpoint = StageSingleMove(Global.STAGE_AXIS.Z, (OffsetPoint.Z > 0) ? Global.STAGE_DIRECTION.M : Global.STAGE_DIRECTION.P, OffsetPoint.AbsZ, true, true, bPositionCheck, bSecondLimit);
                                            if (m_bAckProcess && !m_Serial.m_ResponseStatus.m_bAckResponse) {
                                                PrintLog(string.Format("#########################StagePositionDualMoveThread Ack Process Error(Z Axis)", new object[] {  }));
                                                bErrorOccur = true;
                                            }
                                        }
                                    } else {
                                        PrintLog(string.Format("#########################StagePositionDualMoveThread Retry read fail2, break!!!!", new object[] {  }));
                                        bErrorOccur = true;
                                        break;
                                    }
                                }
                            }
                        }
                        // Pause and limit errors are checked again here so that neither a
                        // reconnect nor a further read starts once either is set.
                        if (TimelapsePauseCheck() || m_bOccurLimitSensorError) {
                            break;
                        }
                        // On any failure the serial port is restarted on m_ComName and m_BaudRate.
                        // A successful reconnect clears both fail flags, marks the link connected
                        // and adds one pass to the loop. A failed reconnect sets m_bSerialReadFail
                        // and lets the loop continue.
                        if (bErrorOccur) {
                            if (m_Serial.StartSerialThread(m_ComName, m_BaudRate, true)) {
                                this.PrintLog("#################### serial reconnection success4 : " + m_Serial.PortName);
                                m_bSerialReadFail = false;
                                m_bSerialConnectFail = false;
                                m_Serial.Connected = true;
                                MoveRetryCount++;
                            } else {
                                this.PrintLog("#################### serial reconnection fail4 : " + m_Serial.PortName);
                                m_bSerialReadFail = true;
                            }
                        } else {
                            // A null Oldpoint is logged and the loop moves on to the next pass
                            // without changing the result.
                            if (Oldpoint == null) {
                                PrintLog(string.Format("#########################StagePositionDualMoveThread Point Read Error", new object[] {  }));
                            } else {
                                bool bDublePointReadResult = false;
                                // Otherwise the position is re-read and the offset from it becomes
                                // the returned result. A failed read ends the loop with the
                                // previous result kept.
                                Oldpoint = StagePositionRead(true, true, out bDublePointReadResult);
                                if (bDublePointReadResult) {
                                    ReturnPoint = OffsetPoint = new PLATEPOINT(Oldpoint.X - point.X, Oldpoint.Y - point.Y, Oldpoint.Z - point.Z, 0, m_PreviewVesselInfo.m_VesselInfo, -1, null);
                                } else {
                                    PrintLog(string.Format("#########################StagePositionDualMoveThread Retry read fail3, break!!!!", new object[] {  }));
                                    break;
                                }
                                // The loop stops early once X and Y are within tolerance and Z is
                                // too, or Z is not checked.
                                if (OffsetPoint.AbsX <= MoveFixRange && OffsetPoint.AbsY <= MoveFixRange && (OffsetPoint.AbsZ <= MoveFixRange || !threadinfo.m_bZAxisCheck)) {
                                    break;
                                }
                            }
                        }
                        if (TimelapsePauseCheck()) {
                            bErrorOccur = false;
                        }
                        // 50 ms settle between passes.
                        System.Threading.Thread.Sleep(50);
                        // Without m_bCheckPosition only a single pass is made, whatever
                        // MoveRetryCount allows.
                        if (!threadinfo.m_bCheckPosition) {
                            break;
                        }
                    } while (retryCount++ < MoveRetryCount);
                }
                // After the loop, the point index is recorded on both vessel infos. The display
                // position is then updated from the last stage reading: it is measured against
                // m_PlateMovePoint during a timelapse and against m_PlateDefaultPoint otherwise.
                OffsetPoint = null;
                this.m_PreviewVesselInfo.m_VesselInfo.PointIndex = threadinfo.m_nPointIndex;
                this.m_PreviewVesselInfo.m_FullViewVesselInfo.PointIndex = threadinfo.m_nPointIndex;
                if (null != Oldpoint) {
                    if (m_bTimelapseThread) {
                        PositionbyStagePoint(this.m_PreviewVesselInfo.m_VesselInfo.VesselType, Oldpoint, this.m_PlateMovePoint);
                    } else {
                        PositionbyStagePoint(this.m_PreviewVesselInfo.m_VesselInfo.VesselType, Oldpoint, this.m_PlateDefaultPoint);
                    }
                }
                // The progress and alert hide calls are each made four times in alternation, with
                // OK as the alert result every time.
                if (threadinfo.m_bHideProgress) {
                    HideProgress(false);
                    HideAlertMessage(false, System.Windows.Forms.DialogResult.OK);
                    HideProgress(false);
                    HideAlertMessage(false, System.Windows.Forms.DialogResult.OK);
                    HideProgress(false);
                    HideAlertMessage(false, System.Windows.Forms.DialogResult.OK);
                    HideProgress(false);
                    HideAlertMessage(false, System.Windows.Forms.DialogResult.OK);
                }
            } else {
                this.PrintLog(string.Format("#########################StagePositionDualMove read fail1, break!!!!", new object[] {  }));
            }
            return ReturnPoint;
        }
        /// <summary>
        /// Like StagePositionDualMove, but it corrects X and then Y one axis at a time through the
        /// relative StageSingleMove, never moves Z, and makes no serial reconnect. It returns the
        /// last offset (current minus target), or all zeros when no move was made.
        /// </summary>
        public PLATEPOINT StagePositionEachMove(STAGEMOVETHREADINFO threadinfo, PLATEPOINT point) {
            PLATEPOINT ReturnPoint = new PLATEPOINT(0, 0, 0, 0, m_PreviewVesselInfo.m_VesselInfo, -1, null);
            PLATEPOINT OffsetPoint = null;
            bool bDefaultResult = false;
            PLATEPOINT Oldpoint = this.StagePositionRead(true, true, out bDefaultResult);
            if (!bDefaultResult) {
                this.PrintLog(string.Format("#########################StagePositionEachMove read fail1, break!!!!", new object[] {  }));
            }
            if (bDefaultResult && threadinfo.m_bUseSavePoint) {
                this.PrintLog("# point start: [" + threadinfo.m_nPointIndex.ToString() + "]");
                int MoveFixRange = this.m_MoveFixRange;
                int retryCount = 0;
                // With m_bCheckPosition the tolerance drops to 0, so any nonzero offset is
                // corrected and retried. Without it, m_MoveFixRange applies and each axis gets a
                // single attempt.
                if (threadinfo.m_bCheckPosition) {
                    MoveFixRange = 0;
                }
                OffsetPoint = new PLATEPOINT(Oldpoint.X - point.X, Oldpoint.Y - point.Y, Oldpoint.Z - point.Z, 0, m_PreviewVesselInfo.m_VesselInfo, -1, null);
                // In effect an axis moves only when its offset exceeds MoveFixRange, because the
                // checks below also require that.
                bool bMoveX = (OffsetPoint.AbsX > MoveFixRange || threadinfo.m_bCheckPosition);
                bool bMoveY = (OffsetPoint.AbsY > MoveFixRange || threadinfo.m_bCheckPosition);
                // The code pauses 250 ms before the X move and 500 ms between X and Y.
                System.Threading.Thread.Sleep(250);
                if (OffsetPoint.AbsX > MoveFixRange & bMoveX) {
                    do {
                        if (m_bOccurLimitSensorError) {
                            break;
                        }
                        // The move goes opposite to the offset's sign, with waiting and position
                        // reading on, so Oldpoint afterwards comes from a fresh device read.
                        Oldpoint = StageSingleMove(Global.STAGE_AXIS.X, (OffsetPoint.X > 0) ? Global.STAGE_DIRECTION.M : Global.STAGE_DIRECTION.P,
                            OffsetPoint.AbsX, true, true, true, false);
                        ReturnPoint = OffsetPoint = new PLATEPOINT(Oldpoint.X - point.X, Oldpoint.Y - point.Y, Oldpoint.Z - point.Z,
                            0, m_PreviewVesselInfo.m_VesselInfo, -1, null);
                        // retryCount is shared by the X and Y loops, so tries spent on X shorten
                        // Y's budget. For example, with m_nCheck 3, if X takes three passes, Y is
                        // left with two.
                        if (OffsetPoint.AbsX <= MoveFixRange || !threadinfo.m_bCheckPosition) {
                            break;
                        }
                    } while (retryCount++ < threadinfo.m_nCheck);
                }
                System.Threading.Thread.Sleep(500);
                if (OffsetPoint.AbsY > MoveFixRange & bMoveY) {
                    do {
                        if (m_bOccurLimitSensorError) {
                            break;
                        }
                        Oldpoint = StageSingleMove(Global.STAGE_AXIS.Y, (OffsetPoint.Y > 0) ? Global.STAGE_DIRECTION.M : Global.STAGE_DIRECTION.P,
                            OffsetPoint.AbsY, true, true, true, false);
                        ReturnPoint = OffsetPoint = new PLATEPOINT(Oldpoint.X - point.X, Oldpoint.Y - point.Y, Oldpoint.Z - point.Z,
                            0, m_PreviewVesselInfo.m_VesselInfo, -1, null);
                        if (OffsetPoint.AbsY <= MoveFixRange || !threadinfo.m_bCheckPosition) {
                            break;
                        }
                    } while (retryCount++ < threadinfo.m_nCheck);
                }
            }
            OffsetPoint = null;
            this.m_PreviewVesselInfo.m_VesselInfo.PointIndex = threadinfo.m_nPointIndex;
            this.m_PreviewVesselInfo.m_FullViewVesselInfo.PointIndex = threadinfo.m_nPointIndex;
            // The point index and display are updated even when the first read failed or no save
            // point was used, as long as Oldpoint is not null.
            if (null != Oldpoint) {
                if (m_bTimelapseThread) {
                    PositionbyStagePoint(this.m_PreviewVesselInfo.m_VesselInfo.VesselType, Oldpoint, this.m_PlateMovePoint);
                } else {
                    PositionbyStagePoint(this.m_PreviewVesselInfo.m_VesselInfo.VesselType, Oldpoint, this.m_PlateDefaultPoint);
                }
            }
            // Only the progress indicator is hidden here; alerts are left as they are.
            if (threadinfo.m_bHideProgress) {
                HideProgress(false);
            }
            return ReturnPoint;
        }
        /// <summary>
        /// Thread entry: objects must be a boxed Point in preview-plate coordinates, otherwise the
        /// cast throws. The vessel region starts half a pitch before Center and spans nX by nY
        /// pitches; the point is scaled from the preview size to that region. For example, a region
        /// width of 9000 over a preview width of 300 gives a ratio of 30, so X 100 maps to the
        /// region's X plus 3000.
        /// </summary>
        private void WellPlateMoveThread(object objects) {
            Point wellCenter = (Point)objects;
            RectangleF vesselRegion = new RectangleF((float)(this.m_PreviewVesselInfo.m_VesselInfo.Center.X - this.m_PreviewVesselInfo.m_VesselInfo.DistanceX / 2.0), (float)(this.m_PreviewVesselInfo.m_VesselInfo.Center.Y - this.m_PreviewVesselInfo.m_VesselInfo.DistanceY / 2.0), (float)(this.m_PreviewVesselInfo.m_VesselInfo.DistanceX * this.m_PreviewVesselInfo.m_VesselInfo.nX), (float)(this.m_PreviewVesselInfo.m_VesselInfo.DistanceY * this.m_PreviewVesselInfo.m_VesselInfo.nY));
            double resizeratioW = vesselRegion.Width / m_PreviewPlateSize.Width;
            double resizeratioH = vesselRegion.Height / m_PreviewPlateSize.Height;
            // The offset is formed from the cached serial position, not from a fresh read.
            PLATEPOINT Oldpoint = this.m_Serial.m_StagePosition.Clone() as PLATEPOINT;
            int newpointx = (int)(vesselRegion.X + wellCenter.X * resizeratioW);
            int newpointy = (int)(vesselRegion.Y + wellCenter.Y * resizeratioH);
            // The offset is current minus target, with Z set to 0. StageMove is called with
            // position check and bSecondLimit both false.
            PLATEPOINT OffsetPoint = new PLATEPOINT(Oldpoint.X - newpointx, Oldpoint.Y - newpointy, 0, 0, m_PreviewVesselInfo.m_VesselInfo, -1, null);
            StageMove(OffsetPoint, true, false, false);
        }
    }
}
