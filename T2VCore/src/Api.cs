/*
 * Declares P/Invoke entry points into T2vCoreEngineAPI.dll, plus three managed helpers that return
 * native strings. All imports except the two draw-thread functions return bool, and they pass
 * native handles as void*. Handles come back through void** out parameters, such as those of
 * T2V_CreateEngine and the Get...ByName functions, and other results are written through pointers
 * the caller supplies. An engine handle must exist before most calls, since it is their first
 * argument; camera, character, light and prop functions take handles of their own. The helpers
 * wrap the size-query-then-fill pattern of the StringBuilder functions and throw when a native
 * call returns false.
 */
namespace T2VCore
{
    using System;
    using System.Runtime.InteropServices;
    using System.Text;
    using System.Windows.Forms;

    /// <summary>
    /// internal keeps these raw pointer signatures inside this assembly; every member is static,
    /// and every caller needs an unsafe context in a project compiled with unsafe code enabled.
    /// </summary>
    internal class Api
    {
        /// <summary>
        /// Given without a path, so Windows resolves the DLL through its normal search order. The
        /// runtime loads it at the first call, and a missing DLL or export surfaces there as
        /// DllNotFoundException or EntryPointNotFoundException.
        /// </summary>
        private const string DLLFILE = "T2vCoreEngineAPI.dll";

        /// <summary>
        /// Each declaration binds to a DLL export by method name and to its parameters by position,
        /// so order, count and types must match the native function exactly. CharSet.Unicode passes
        /// strings as null-terminated UTF-16, bool parameters and results use the default 4-byte
        /// Win32 BOOL, and the platform's default calling convention applies. The iCamera handle
        /// here and in the other Camera functions is a void* such as one written by
        /// T2V_GetCameraByName or T2V_GetCameraOperatingNow.
        /// </summary>
        [DllImport(DLLFILE, CharSet=CharSet.Unicode)]
        public static extern unsafe bool T2V_CameraCatch(void* iCamera, void* iTarget, int iTargetType, bool iDolly, float iSpeed, bool iTrack, float iAdjX, float iAdjY, float iAdjZ, float iAdjRX, float iAdjRY, float iAdjRZ, float iAdjVAngle, bool iSkipScript);
        [DllImport(DLLFILE, CharSet=CharSet.Unicode)]
        public static extern unsafe bool T2V_CameraCloseUp(void* iCamera, void* iTarget, int iTargetType, float iSpeed, bool iDolly, int iType, int iTransition, float iAdjX, float iAdjY, float iAdjZ, float iAdjRX, float iAdjRY, float iAdjRZ, float iAdjVAngle, float iAdjPan, float iAdjTilt, float iAdjZoom, bool iSkipScript);
        /// <summary>
        /// Results come back through the seven float pointers: declare float locals, pass their
        /// addresses such as &amp;x, and read them after the call. Stack locals do not move, so no
        /// fixed statement is needed.
        /// </summary>
        [DllImport(DLLFILE, CharSet=CharSet.Unicode)]
        public static extern unsafe bool T2V_CameraGetPosition(void* iCamera, float* oX, float* oY, float* oZ, float* oRX, float* oRY, float* oRZ, float* oVAngle);
        /// <summary>
        /// Status queries of this shape take only a handle and carry their whole result in the
        /// returned bool; the Character and Prop GetStatus functions below follow the same form.
        /// </summary>
        [DllImport(DLLFILE, CharSet=CharSet.Unicode)]
        public static extern unsafe bool T2V_CameraGetStatusCatch(void* iCamera);
        [DllImport(DLLFILE, CharSet=CharSet.Unicode)]
        public static extern unsafe bool T2V_CameraGetStatusCloseUp(void* iCamera);
        [DllImport(DLLFILE, CharSet=CharSet.Unicode)]
        public static extern unsafe bool T2V_CameraGetStatusMove(void* iCamera);
        [DllImport(DLLFILE, CharSet=CharSet.Unicode)]
        public static extern unsafe bool T2V_CameraGetStatusTwoShot(void* iCamera);
        [DllImport(DLLFILE, CharSet=CharSet.Unicode)]
        public static extern unsafe bool T2V_CameraMove(void* iCamera, float iX, float iY, float iZ, float iRX, float iRY, float iRZ, float iVAngle, float iSpeed, int iType, int iTransition, bool iSkipScript);
        [DllImport(DLLFILE, CharSet=CharSet.Unicode)]
        public static extern unsafe bool T2V_CameraPosition(void* iCamera, float iX, float iY, float iZ, float iRX, float iRY, float iRZ, float iVAngle);
        [DllImport(DLLFILE, CharSet=CharSet.Unicode)]
        public static extern unsafe bool T2V_CameraStop(void* iCamera);
        [DllImport(DLLFILE, CharSet=CharSet.Unicode)]
        public static extern unsafe bool T2V_CameraTwoShot(void* iCamera, void* iTarget1, void* iTarget2, int iTargetType1, int iTargetType2, float iSpeed, bool iDolly, int iType, int iTransition, float iAdjX, float iAdjY, float iAdjZ, float iAdjRX, float iAdjRY, float iAdjRZ, float iAdjVAngle, float iAdjPan, float iAdjTilt, float iAdjZoom, bool iSkipScript);
        /// <summary>
        /// Character functions take a void* iCharacter handle such as one written by
        /// T2V_GetCharacterByName. String arguments like iAction reach native code as UTF-16
        /// pointers that stay valid only for the duration of the call.
        /// </summary>
        [DllImport(DLLFILE, CharSet=CharSet.Unicode)]
        public static extern unsafe bool T2V_CharacterAction(void* iCharacter, string iAction, float iSpeed, float iDegree, bool iSkipScript);
        [DllImport(DLLFILE, CharSet=CharSet.Unicode)]
        public static extern unsafe bool T2V_CharacterAutoGesture(void* iCharacter, bool iSw, string iType);
        [DllImport(DLLFILE, CharSet=CharSet.Unicode)]
        public static extern unsafe bool T2V_CharacterBlink(void* iCharacter, bool iSw, float iFrequency);
        [DllImport(DLLFILE, CharSet=CharSet.Unicode)]
        public static extern unsafe bool T2V_CharacterBow(void* iCharacter, float iSpeed, float iLevel, int iType, bool iSkipScript);
        [DllImport(DLLFILE, CharSet=CharSet.Unicode)]
        public static extern unsafe bool T2V_CharacterByeBye(void* iCharacter, int iHand, float iSpeed, float iDegree, bool iSkipScript);
        /// <summary>
        /// The twelve numeric arguments after iJoint are positional floats and ints. Because the
        /// floats share one type, passing them in the wrong order still compiles, so callers must
        /// follow the declared order iRx through iMz and then the six flags.
        /// </summary>
        [DllImport(DLLFILE, CharSet=CharSet.Unicode)]
        public static extern unsafe bool T2V_CharacterDefinePose(void* iCharacter, string iPose, string iJoint, float iRx, float iRy, float iRz, float iMx, float iMy, float iMz, int iFlagrx, int iFlagry, int iFlagrz, int iFlagmx, int iFlagmy, int iFlagmz);
        [DllImport(DLLFILE, CharSet=CharSet.Unicode)]
        public static extern unsafe bool T2V_CharacterDefineSequencePose(void* iCharacter, string iSequencepose, string iPose, float iSpeed, int iType);
        [DllImport(DLLFILE, CharSet=CharSet.Unicode)]
        public static extern unsafe bool T2V_CharacterExpression(void* iCharacter, int iType, float iDegree, float iSpeed, bool iSkipScript);
        [DllImport(DLLFILE, CharSet=CharSet.Unicode)]
        public static extern unsafe bool T2V_CharacterGaze(void* iCharacter, float iRx, float iRy, float iRz, float iSpeed, int iType, bool iSkipScript);
        [DllImport(DLLFILE, CharSet=CharSet.Unicode)]
        public static extern unsafe bool T2V_CharacterGesture(void* iCharacter, bool iSw, string iType, float iDegree, float iSpeed);
        [DllImport(DLLFILE, CharSet=CharSet.Unicode)]
        public static extern unsafe bool T2V_CharacterGetStatusAction(void* iCharacter);
        [DllImport(DLLFILE, CharSet=CharSet.Unicode)]
        public static extern unsafe bool T2V_CharacterGetStatusBow(void* iCharacter);
        [DllImport(DLLFILE, CharSet=CharSet.Unicode)]
        public static extern unsafe bool T2V_CharacterGetStatusByeBye(void* iCharacter);
        [DllImport(DLLFILE, CharSet=CharSet.Unicode)]
        public static extern unsafe bool T2V_CharacterGetStatusExpression(void* iCharacter);
        [DllImport(DLLFILE, CharSet=CharSet.Unicode)]
        public static extern unsafe bool T2V_CharacterGetStatusGaze(void* iCharacter);
        [DllImport(DLLFILE, CharSet=CharSet.Unicode)]
        public static extern unsafe bool T2V_CharacterGetStatusJump(void* iCharacter);
        [DllImport(DLLFILE, CharSet=CharSet.Unicode)]
        public static extern unsafe bool T2V_CharacterGetStatusLook(void* iCharacter);
        [DllImport(DLLFILE, CharSet=CharSet.Unicode)]
        public static extern unsafe bool T2V_CharacterGetStatusOpenMouth(void* iCharacter);
        [DllImport(DLLFILE, CharSet=CharSet.Unicode)]
        public static extern unsafe bool T2V_CharacterGetStatusPose(void* iCharacter);
        [DllImport(DLLFILE, CharSet=CharSet.Unicode)]
        public static extern unsafe bool T2V_CharacterGetStatusSequencePose(void* iCharacter);
        [DllImport(DLLFILE, CharSet=CharSet.Unicode)]
        public static extern unsafe bool T2V_CharacterGetStatusSit(void* iCharacter);
        [DllImport(DLLFILE, CharSet=CharSet.Unicode)]
        public static extern unsafe bool T2V_CharacterGetStatusStand(void* iCharacter);
        [DllImport(DLLFILE, CharSet=CharSet.Unicode)]
        public static extern unsafe bool T2V_CharacterGetStatusStep(void* iCharacter);
        [DllImport(DLLFILE, CharSet=CharSet.Unicode)]
        public static extern unsafe bool T2V_CharacterGetStatusStop(void* iCharacter);
        [DllImport(DLLFILE, CharSet=CharSet.Unicode)]
        public static extern unsafe bool T2V_CharacterGetStatusTalk(void* iCharacter);
        [DllImport(DLLFILE, CharSet=CharSet.Unicode)]
        public static extern unsafe bool T2V_CharacterGetStatusTalkFile(void* iCharacter);
        [DllImport(DLLFILE, CharSet=CharSet.Unicode)]
        public static extern unsafe bool T2V_CharacterGetStatusTumble(void* iCharacter);
        [DllImport(DLLFILE, CharSet=CharSet.Unicode)]
        public static extern unsafe bool T2V_CharacterGetStatusTurn(void* iCharacter);
        [DllImport(DLLFILE, CharSet=CharSet.Unicode)]
        public static extern unsafe bool T2V_CharacterGetStatusWalk(void* iCharacter);
        [DllImport(DLLFILE, CharSet=CharSet.Unicode)]
        public static extern unsafe bool T2V_CharacterGrab(void* iCharacter, void* iTarget, bool iSkipScript);
        [DllImport(DLLFILE, CharSet=CharSet.Unicode)]
        public static extern unsafe bool T2V_CharacterJump(void* iCharacter, float iX, float iY, float iZ, float iD, float iHeight, float iSpeed, float iSpin, int iMode, bool iSkipScript);
        [DllImport(DLLFILE, CharSet=CharSet.Unicode)]
        public static extern unsafe bool T2V_CharacterLookCamera(void* iCharacter, void* iTarget, float iSpeed, int iType, bool iTrack, bool iSkipScript);
        [DllImport(DLLFILE, CharSet=CharSet.Unicode)]
        public static extern unsafe bool T2V_CharacterLookCharacter(void* iCharacter, void* iTarget, float iSpeed, int iType, bool iTrack, bool iSkipScript);
        [DllImport(DLLFILE, CharSet=CharSet.Unicode)]
        public static extern unsafe bool T2V_CharacterLookForward(void* iCharacter, string iTarget, float iSpeed, int iType, bool iTrack, bool iSkipScript);
        [DllImport(DLLFILE, CharSet=CharSet.Unicode)]
        public static extern unsafe bool T2V_CharacterLookProp(void* iCharacter, void* iTarget, float iSpeed, int iType, bool iTrack, bool iSkipScript);
        [DllImport(DLLFILE, CharSet=CharSet.Unicode)]
        public static extern unsafe bool T2V_CharacterOpenMouth(void* iCharacter, bool iSw, float iDegree, float iSpeed, bool iSkipScript);
        [DllImport(DLLFILE, CharSet=CharSet.Unicode)]
        public static extern unsafe bool T2V_CharacterPause(void* iCharacter);
        [DllImport(DLLFILE, CharSet=CharSet.Unicode)]
        public static extern unsafe bool T2V_CharacterPop(void* iCharacter);
        [DllImport(DLLFILE, CharSet=CharSet.Unicode)]
        public static extern unsafe bool T2V_CharacterPose(void* iCharacter, string iPose, float iSpeed, int iType, bool iSkipScript);
        [DllImport(DLLFILE, CharSet=CharSet.Unicode)]
        public static extern unsafe bool T2V_CharacterPosition(void* iCharacter, float iX, float iY, float iZ, float iRX, float iRY, float iRZ, int iPosture);
        [DllImport(DLLFILE, CharSet=CharSet.Unicode)]
        public static extern unsafe bool T2V_CharacterPush(void* iCharacter);
        [DllImport(DLLFILE, CharSet=CharSet.Unicode)]
        public static extern unsafe bool T2V_CharacterResume(void* iCharacter);
        [DllImport(DLLFILE, CharSet=CharSet.Unicode)]
        public static extern unsafe bool T2V_CharacterSequencePose(void* iCharacter, string iSequencepose, float iSpeed, bool iSkipScript);
        [DllImport(DLLFILE, CharSet=CharSet.Unicode)]
        public static extern unsafe bool T2V_CharacterSetVoice(void* iCharacter, string iType, float iAdjustLevel, float iAdjustLPF, bool iUseDefaultAdjustLevel, bool iUseDefaultAdjustLFP);
        [DllImport(DLLFILE, CharSet=CharSet.Unicode)]
        public static extern unsafe bool T2V_CharacterShake(void* iCharacter, bool iSw, float iDegree);
        /// <summary>
        /// Each of iHiplevel and iHipposition has an iUseDefault bool of matching name later in the
        /// list, and the two groups bind only by position.
        /// </summary>
        [DllImport(DLLFILE, CharSet=CharSet.Unicode)]
        public static extern unsafe bool T2V_CharacterSit(void* iCharacter, float iSpeed, float iHiplevel, float iHipposition, bool iSkipScript, bool iUseDefaultHiplevel, bool iUseDefaultHipposition);
        [DllImport(DLLFILE, CharSet=CharSet.Unicode)]
        public static extern unsafe bool T2V_CharacterStand(void* iCharacter, float iSpeed, bool iSkipScript);
        /// <summary>
        /// T2V_CharacterStep takes 21 arguments and T2V_CharacterStepWalk 20. With this many
        /// adjacent floats and bools, only argument order keeps each value in its slot, so calls
        /// should be checked against the declared order.
        /// </summary>
        [DllImport(DLLFILE, CharSet=CharSet.Unicode)]
        public static extern unsafe bool T2V_CharacterStep(void* iCharacter, float iX, float iY, float iZ, float iSpeed, float iRaise, int iType, float iUpdown, float iBodyswing, float iArmswing, float iHipswing, float iHeadswing, float iWaistlevel, bool iSkipScript, bool iUseDefaultRaise, bool iUseDefaultUpdown, bool iUseDefaultBodyswing, bool iUseDefaultArmswing, bool iUseDefaultHipswing, bool iUseDefaultHeadswing, bool iUseDefaultWaistlevel);
        [DllImport(DLLFILE, CharSet=CharSet.Unicode)]
        public static extern unsafe bool T2V_CharacterStepWalk(void* iCharacter, float iStep, float iSpeed, float iStride, float iRaise, float iUpdown, float iBodyswing, float iArmswing, float iHipswing, float iHeadswing, float iWaistlevel, bool iSkipScript, bool iUseDefaultStride, bool iUseDefaultRaise, bool iUseDefaultUpdown, bool iUseDefaultBodyswing, bool iUseDefaultArmswing, bool iUseDefaultHipswing, bool iUseDefaultHeadswing, bool iUseDefaultWaistlevel);
        [DllImport(DLLFILE, CharSet=CharSet.Unicode)]
        public static extern unsafe bool T2V_CharacterStop(void* iCharacter, float iSpeed, bool iSkipScript);
        [DllImport(DLLFILE, CharSet=CharSet.Unicode)]
        public static extern unsafe bool T2V_CharacterSwing(void* iCharacter, bool iSw, float iSpeed, float iDegree);
        /// <summary>
        /// iText and iCaption are marshalled separately; a null string argument passes a null
        /// pointer.
        /// </summary>
        [DllImport(DLLFILE, CharSet=CharSet.Unicode)]
        public static extern unsafe bool T2V_CharacterTalk(void* iCharacter, string iText, float iLipSync, string iCaption, float iSpeed, float iPitch, float iIntonation, float iVolume, bool iSkipScript);
        [DllImport(DLLFILE, CharSet=CharSet.Unicode)]
        public static extern unsafe bool T2V_CharacterTalkFile(void* iCharacter, string iFileName, float iLipSync, string iCaption, bool iSkipScript);
        [DllImport(DLLFILE, CharSet=CharSet.Unicode)]
        public static extern unsafe bool T2V_CharacterTumble(void* iCharacter, float iRx, float iRy, float iRz, float iSpeed, bool iSkipScript);
        [DllImport(DLLFILE, CharSet=CharSet.Unicode)]
        public static extern unsafe bool T2V_CharacterTurn(void* iCharacter, float iD, float iSpeed, int iType, int iMode, bool iSkipScript);
        [DllImport(DLLFILE, CharSet=CharSet.Unicode)]
        public static extern unsafe bool T2V_CharacterVisible(void* iCharacter, bool iSw);
        /// <summary>
        /// T2V_CharacterWalk has 22 parameters: the iUseDefault bools after iSkipScript follow the
        /// order iStride through iWaistlevel, just as in T2V_CharacterStepWalk.
        /// </summary>
        [DllImport(DLLFILE, CharSet=CharSet.Unicode)]
        public static extern unsafe bool T2V_CharacterWalk(void* iCharacter, float iX, float iY, float iZ, float iSpeed, float iStride, float iRaise, float iUpdown, float iBodyswing, float iArmswing, float iHipswing, float iHeadswing, float iWaistlevel, bool iSkipScript, bool iUseDefaultStride, bool iUseDefaultRaise, bool iUseDefaultUpdown, bool iUseDefaultBodyswing, bool iUseDefaultArmswing, bool iUseDefaultHipswing, bool iUseDefaultHeadswing, bool iUseDefaultWaistlevel);
        /// <summary>
        /// Writes the new engine handle through oT2VEngine: declare void* engine = null, pass
        /// &amp;engine, then pass engine as the iT2VEngine argument of later calls.
        /// </summary>
        [DllImport(DLLFILE, CharSet=CharSet.Unicode)]
        public static extern unsafe bool T2V_CreateEngine(int iW, int iH, bool iFullScreen, void** oT2VEngine);
        /// <summary>
        /// Differs from T2V_CreateEngine by two leading IntPtr arguments for a window handle and an
        /// instance handle, which marshal as pointer-sized values.
        /// </summary>
        [DllImport(DLLFILE, CharSet=CharSet.Unicode)]
        public static extern unsafe bool T2V_CreateEngineEx(IntPtr iWindowHandle, IntPtr iInstanceHandle, int iW, int iH, bool iFullScreen, void** oT2VEngine);
        /// <summary>
        /// Takes the address of the engine handle variable (void**) rather than its value, so the
        /// caller passes the same &amp;engine used when creating it.
        /// </summary>
        [DllImport(DLLFILE, CharSet=CharSet.Unicode)]
        public static extern unsafe bool T2V_DeleteEngine(void** ioT2VEngine);
        [DllImport(DLLFILE, CharSet=CharSet.Unicode)]
        public static extern unsafe bool T2V_DidPlayEnd(void* iT2VEngine);
        [DllImport(DLLFILE, CharSet=CharSet.Unicode)]
        public static extern unsafe bool T2V_Draw(void* iT2VEngine);
        /// <summary>
        /// Shares its name with the five-argument helper below; overload resolution picks this
        /// import when the size pointer and buffer are supplied. Its size parameter is int*, while
        /// the size parameters of the other string functions, including T2V_FilProcessNoSetup, are
        /// uint*.
        /// </summary>
        [DllImport(DLLFILE, CharSet=CharSet.Unicode)]
        public static extern unsafe bool T2V_FilProcess(void* iT2VEngine, string iLoadedFilName, string iFilScript, int iRangeStart, int iRangeEnd, int* ioTvmlScriptSize, StringBuilder oTvmlScript);
        [DllImport(DLLFILE, CharSet=CharSet.Unicode)]
        public static extern unsafe bool T2V_FilProcessNoSetup(void* iT2VEngine, string iLoadedFilName, string iFilScript, int iRangeStart, int iRangeEnd, uint* ioTvmlScriptSize, StringBuilder oTvmlScript);
        [DllImport(DLLFILE, CharSet=CharSet.Unicode)]
        public static extern unsafe bool T2V_ForceCamera(void* iT2VEngine, bool iSw, float iX, float iY, float iZ, float iRX, float iRY, float iRZ, float iVAngle);
        /// <summary>
        /// The Get...ByName functions take a UTF-16 iName and write a handle into the void* whose
        /// address is passed. That handle is the first argument of the matching Camera, Character,
        /// Light or Prop functions.
        /// </summary>
        [DllImport(DLLFILE, CharSet=CharSet.Unicode)]
        public static extern unsafe bool T2V_GetCameraByName(void* iT2VEngine, string iName, void** oCamera);
        [DllImport(DLLFILE, CharSet=CharSet.Unicode)]
        public static extern unsafe bool T2V_GetCameraOperatingNow(void* iT2VEngine, void** oCamera);
        [DllImport(DLLFILE, CharSet=CharSet.Unicode)]
        public static extern unsafe bool T2V_GetCameraPosition(void* iT2VEngine, float* oX, float* oY, float* oZ, float* oRX, float* oRY, float* oRZ, float* oVAngle);
        [DllImport(DLLFILE, CharSet=CharSet.Unicode)]
        public static extern unsafe bool T2V_GetCharacterByName(void* iT2VEngine, string iName, void** oCharacter);
        [DllImport(DLLFILE, CharSet=CharSet.Unicode)]
        public static extern unsafe bool T2V_GetFilExist(void* iT2VEngine, string iFilName);
        /// <summary>
        /// These take a size pointer marked io plus a StringBuilder buffer, the same shape as the
        /// log-path imports that the helpers below call twice: first with a null buffer, then with
        /// one of the reported capacity.
        /// </summary>
        [DllImport(DLLFILE, CharSet=CharSet.Unicode)]
        public static extern unsafe bool T2V_GetFilName(void* iT2VEngine, uint iIndexOfLoadedFil, uint* ioLoadedFilNameSize, StringBuilder oLoadedFilName);
        [DllImport(DLLFILE, CharSet=CharSet.Unicode)]
        public static extern unsafe bool T2V_GetFilNameFromText(void* iT2VEngine, string iText, uint* ioFilNameSize, StringBuilder oFilName);
        [DllImport(DLLFILE, CharSet=CharSet.Unicode)]
        public static extern unsafe bool T2V_GetFilPath(void* iT2VEngine, string iLoadedFilName, uint* ioPathOfFilSize, StringBuilder oPathOfFil);
        [DllImport(DLLFILE, CharSet=CharSet.Unicode)]
        public static extern unsafe bool T2V_GetFilTextWithoutFilter(void* iT2VEngine, string iText, uint* ioTextWithoutFilterSize, StringBuilder oText);
        /// <summary>
        /// Input queries write one int or float each through the pointer argument; the caller
        /// passes the address of a local.
        /// </summary>
        [DllImport(DLLFILE, CharSet=CharSet.Unicode)]
        public static extern unsafe bool T2V_GetKeyHit(void* iT2VEngine, int* oEventKey);
        [DllImport(DLLFILE, CharSet=CharSet.Unicode)]
        public static extern unsafe bool T2V_GetLightByName(void* iT2VEngine, string iName, void** oLight);
        [DllImport(DLLFILE, CharSet=CharSet.Unicode)]
        public static extern unsafe bool T2V_GetLineNumber(void* iT2VEngine, int* oLineNumber);
        [DllImport(DLLFILE, CharSet=CharSet.Unicode)]
        public static extern unsafe bool T2V_GetLogFilePath(void* iT2VEngine, uint* ioLogOutputPathSize, StringBuilder oLogFilePath);
        [DllImport(DLLFILE, CharSet=CharSet.Unicode)]
        public static extern unsafe bool T2V_GetLogOutputPath(void* iT2VEngine, uint* ioLogOutputPathSize, StringBuilder oLogOutputPath);
        [DllImport(DLLFILE, CharSet=CharSet.Unicode)]
        public static extern unsafe bool T2V_GetMouseButton(void* iT2VEngine, int* oEventMouse);
        [DllImport(DLLFILE, CharSet=CharSet.Unicode)]
        public static extern unsafe bool T2V_GetMousePostionX(void* iT2VEngine, int* oMousePostionX);
        [DllImport(DLLFILE, CharSet=CharSet.Unicode)]
        public static extern unsafe bool T2V_GetMousePostionY(void* iT2VEngine, int* oMousePostionY);
        [DllImport(DLLFILE, CharSet=CharSet.Unicode)]
        public static extern unsafe bool T2V_GetMouseWheel(void* iT2VEngine, float* oMouseWheel);
        [DllImport(DLLFILE, CharSet=CharSet.Unicode)]
        public static extern unsafe bool T2V_GetNumberOfLoadedFil(void* iT2VEngine, uint* oNumberOfLoadedFil);
        [DllImport(DLLFILE, CharSet=CharSet.Unicode)]
        public static extern unsafe bool T2V_GetProgress(void* iT2VEngine, float* oProgress);
        [DllImport(DLLFILE, CharSet=CharSet.Unicode)]
        public static extern unsafe bool T2V_GetPropByName(void* iT2VEngine, string iName, void** oProp);
        /// <summary>
        /// T2V_STATUS_INTERRUPT must be an unmanaged type, since C# allows pointers only to such
        /// types; the native function writes into the value at the passed address.
        /// </summary>
        [DllImport(DLLFILE, CharSet=CharSet.Unicode)]
        public static extern unsafe bool T2V_GetStatusInterruptPlay(void* iT2VEngine, T2V_STATUS_INTERRUPT* oStatus);
        [DllImport(DLLFILE, CharSet=CharSet.Unicode)]
        public static extern unsafe bool T2V_GetStatusPause(void* iT2VEngine);
        [DllImport(DLLFILE, CharSet=CharSet.Unicode)]
        public static extern unsafe bool T2V_GetStatusPlay(void* iT2VEngine);
        [DllImport(DLLFILE, CharSet=CharSet.Unicode)]
        public static extern unsafe bool T2V_GetStatusScriptSet(void* iT2VEngine);
        [DllImport(DLLFILE, CharSet=CharSet.Unicode)]
        public static extern unsafe bool T2V_GetStatusSeek(void* iT2VEngine);
        [DllImport(DLLFILE, CharSet=CharSet.Unicode)]
        public static extern unsafe bool T2V_GetStatusSkipProcessing(void* iT2VEngine);
        [DllImport(DLLFILE, CharSet=CharSet.Unicode)]
        public static extern unsafe bool T2V_GetUseConverter(void* iT2VEngine);
        [DllImport(DLLFILE, CharSet=CharSet.Unicode)]
        public static extern unsafe bool T2V_GetUseCurtain(void* iT2VEngine);
        /// <summary>
        /// The window handle comes back through an IntPtr pointer, so the value written matches the
        /// process's pointer width.
        /// </summary>
        [DllImport(DLLFILE, CharSet=CharSet.Unicode)]
        public static extern unsafe bool T2V_GetWindowHandle(void* iT2VEngine, IntPtr* oWindowHandle);
        [DllImport(DLLFILE, CharSet=CharSet.Unicode)]
        public static extern unsafe bool T2V_IdlingAt(void* iT2VEngine, int iLineNumber);
        /// <summary>
        /// iPaths marshals as a native array of UTF-16 string pointers with no element count passed
        /// alongside it; a null array passes a null pointer.
        /// </summary>
        [DllImport(DLLFILE, CharSet=CharSet.Unicode)]
        public static extern unsafe bool T2V_InterruptScript(void* iT2VEngine, string iScript, string[] iPaths, bool iCapture);
        [DllImport(DLLFILE, CharSet=CharSet.Unicode)]
        public static extern unsafe bool T2V_InterruptScriptThenReturn(void* iT2VEngine, string iScript, string[] iPaths, bool iCapture);
        /// <summary>
        /// Light functions take a void* iLight handle such as one written by T2V_GetLightByName,
        /// followed by iR, iG, iB and then further floats in declared order.
        /// </summary>
        [DllImport(DLLFILE, CharSet=CharSet.Unicode)]
        public static extern unsafe bool T2V_LightAmbient(void* iLight, float iR, float iG, float iB);
        [DllImport(DLLFILE, CharSet=CharSet.Unicode)]
        public static extern unsafe bool T2V_LightFlat(void* iLight, float iR, float iG, float iB, float iVX, float iVY, float iVZ);
        [DllImport(DLLFILE, CharSet=CharSet.Unicode)]
        public static extern unsafe bool T2V_LightPoint(void* iLight, float iR, float iG, float iB, float iX, float iY, float iZ, float iConstant, float iLinear, float iQuadratic);
        [DllImport(DLLFILE, CharSet=CharSet.Unicode)]
        public static extern unsafe bool T2V_LightSpot(void* iLight, float iR, float iG, float iB, float iX, float iY, float iZ, float iVX, float iVY, float iVZ, float iCutoff, float iConstant, float iLinear, float iQuadratic);
        [DllImport(DLLFILE, CharSet=CharSet.Unicode)]
        public static extern unsafe bool T2V_LightSwitch(void* iLight, bool iSwitch);
        /// <summary>
        /// T2V_LoadFil writes an index through oIndexOfLoadedFil and T2V_LoadFilFromPath writes a
        /// count through oNumberOfLoadedFil, each into a caller-supplied uint.
        /// </summary>
        [DllImport(DLLFILE, CharSet=CharSet.Unicode)]
        public static extern unsafe bool T2V_LoadFil(void* iT2VEngine, string iFilFileName, uint* oIndexOfLoadedFil);
        [DllImport(DLLFILE, CharSet=CharSet.Unicode)]
        public static extern unsafe bool T2V_LoadFilFromPath(void* iT2VEngine, string iPath, bool iRemoveBeforeLoad, uint* oNumberOfLoadedFil);
        /// <summary>
        /// Playback calls take the engine handle, some also a line number, progress value or
        /// capture flag, and report only through the returned bool.
        /// </summary>
        [DllImport(DLLFILE, CharSet=CharSet.Unicode)]
        public static extern unsafe bool T2V_Pause(void* iT2VEngine);
        [DllImport(DLLFILE, CharSet=CharSet.Unicode)]
        public static extern unsafe bool T2V_Play(void* iT2VEngine);
        [DllImport(DLLFILE, CharSet=CharSet.Unicode)]
        public static extern unsafe bool T2V_PlayAt(void* iT2VEngine, int iLineNumber);
        [DllImport(DLLFILE, CharSet=CharSet.Unicode)]
        public static extern unsafe bool T2V_PlayFromStart(void* iT2VEngine, bool iCapture);
        [DllImport(DLLFILE, CharSet=CharSet.Unicode)]
        public static extern unsafe bool T2V_PlayFromStartNoReset(void* iT2VEngine, bool iCapture);
        [DllImport(DLLFILE, CharSet=CharSet.Unicode)]
        public static extern unsafe bool T2V_PlayScript(void* iT2VEngine, string iScript, string[] iPaths, bool iCapture);
        [DllImport(DLLFILE, CharSet=CharSet.Unicode)]
        public static extern unsafe bool T2V_PlayScriptFile(void* iT2VEngine, string iFileName, string[] iPaths, bool iCapture);
        [DllImport(DLLFILE, CharSet=CharSet.Unicode)]
        public static extern unsafe bool T2V_PlayScriptFileNoReset(void* iT2VEngine, string iFileName, string[] iPaths, bool iCapture);
        [DllImport(DLLFILE, CharSet=CharSet.Unicode)]
        public static extern unsafe bool T2V_PlayScriptNoReset(void* iT2VEngine, string iScript, string[] iPaths, bool iCapture);
        /// <summary>
        /// Prop functions take a void* iProp handle such as one written by T2V_GetPropByName.
        /// T2V_PropAttach names its target and joint by string rather than by handle.
        /// </summary>
        [DllImport(DLLFILE, CharSet=CharSet.Unicode)]
        public static extern unsafe bool T2V_PropAttach(void* iProp, string iTarget, string iJoint, bool iSwitch, float iX, float iY, float iZ, float iRX, float iRY, float iRZ, float iScale);
        /// <summary>
        /// Both prop getters fill seven float locals through pointers, the same way as
        /// T2V_CameraGetPosition.
        /// </summary>
        [DllImport(DLLFILE, CharSet=CharSet.Unicode)]
        public static extern unsafe bool T2V_PropGetAlignment(void* iProp, float* oMinX, float* oMinY, float* oMinZ, float* oMaxX, float* oMaxY, float* oMaxZ, float* oD);
        [DllImport(DLLFILE, CharSet=CharSet.Unicode)]
        public static extern unsafe bool T2V_PropGetPosition(void* iProp, float* oX, float* oY, float* oZ, float* oRX, float* oRY, float* oRZ, float* oScale);
        [DllImport(DLLFILE, CharSet=CharSet.Unicode)]
        public static extern unsafe bool T2V_PropGetStatusMovePos(void* iProp);
        [DllImport(DLLFILE, CharSet=CharSet.Unicode)]
        public static extern unsafe bool T2V_PropGetStatusMoveRot(void* iProp);
        [DllImport(DLLFILE, CharSet=CharSet.Unicode)]
        public static extern unsafe bool T2V_PropGetStatusMoveScale(void* iProp);
        [DllImport(DLLFILE, CharSet=CharSet.Unicode)]
        public static extern unsafe bool T2V_PropGetStatusThrow(void* iProp);
        [DllImport(DLLFILE, CharSet=CharSet.Unicode)]
        public static extern unsafe bool T2V_PropMovePos(void* iProp, float iTX, float iTY, float iTZ, int iFlagX, int iFlagY, int iFlagZ, float iTTime, bool iSkipScript);
        [DllImport(DLLFILE, CharSet=CharSet.Unicode)]
        public static extern unsafe bool T2V_PropMoveRot(void* iProp, float iRX, float iRY, float iRZ, int iFlagX, int iFlagY, int iFlagZ, float iRTime, bool iSkipScript);
        [DllImport(DLLFILE, CharSet=CharSet.Unicode)]
        public static extern unsafe bool T2V_PropMoveScale(void* iProp, float iScale, int iFlagScale, float iSTime, bool iSkipScript);
        [DllImport(DLLFILE, CharSet=CharSet.Unicode)]
        public static extern unsafe bool T2V_PropOpenDrawingPlate(void* iProp, string iDrawingName, float iHSize, float iVSize);
        [DllImport(DLLFILE, CharSet=CharSet.Unicode)]
        public static extern unsafe bool T2V_PropOpenImagePlate(void* iProp, string iFileName, float iHSize, float iVSize, int iAspect);
        [DllImport(DLLFILE, CharSet=CharSet.Unicode)]
        public static extern unsafe bool T2V_PropOpenModel(void* iProp, string iFileName);
        [DllImport(DLLFILE, CharSet=CharSet.Unicode)]
        public static extern unsafe bool T2V_PropOpenMoviePlate(void* iProp, string iMovieName, float iHSize, float iVSize);
        [DllImport(DLLFILE, CharSet=CharSet.Unicode)]
        public static extern unsafe bool T2V_PropPosition(void* iProp, float iX, float iY, float iZ, float iRX, float iRY, float iRZ, float iScale);
        [DllImport(DLLFILE, CharSet=CharSet.Unicode)]
        public static extern unsafe bool T2V_PropThrow(void* iProp, float iVX, float iVY, float iVZ, float iV0, float iBounce, bool iSkipScript);
        [DllImport(DLLFILE, CharSet=CharSet.Unicode)]
        public static extern unsafe bool T2V_PropVisible(void* iProp, bool iSwitch);
        [DllImport(DLLFILE, CharSet=CharSet.Unicode)]
        public static extern unsafe bool T2V_ReleaseIdling(void* iT2VEngine);
        [DllImport(DLLFILE, CharSet=CharSet.Unicode)]
        public static extern unsafe bool T2V_RemoveFil(void* iT2VEngine, string iLoadedFilName);
        [DllImport(DLLFILE, CharSet=CharSet.Unicode)]
        public static extern unsafe bool T2V_RemoveFilAll(void* iT2VEngine);
        [DllImport(DLLFILE, CharSet=CharSet.Unicode)]
        public static extern unsafe bool T2V_ReturnToMainScript(void* iT2VEngine);
        [DllImport(DLLFILE, CharSet=CharSet.Unicode)]
        public static extern unsafe bool T2V_SeekScript(void* iT2VEngine, float iProgress);
        [DllImport(DLLFILE, CharSet=CharSet.Unicode)]
        public static extern unsafe bool T2V_SetScript(void* iT2VEngine, string iScript, string[] iPaths);
        [DllImport(DLLFILE, CharSet=CharSet.Unicode)]
        public static extern unsafe bool T2V_SetScriptFile(void* iT2VEngine, string iFileName, string[] iPaths);
        [DllImport(DLLFILE, CharSet=CharSet.Unicode)]
        public static extern unsafe bool T2V_SetUseConverter(void* iT2VEngine, bool iUse);
        [DllImport(DLLFILE, CharSet=CharSet.Unicode)]
        public static extern unsafe bool T2V_SetUseCurtain(void* iT2VEngine, bool iUse);
        [DllImport(DLLFILE, CharSet=CharSet.Unicode)]
        public static extern unsafe bool T2V_SetVolume(void* iT2VEngine, int iNow, int iMin, int iMax, bool iMute);
        [DllImport(DLLFILE, CharSet=CharSet.Unicode)]
        public static extern unsafe bool T2V_SkipTo(void* iT2VEngine, int iLineNumber);
        [DllImport(DLLFILE, CharSet=CharSet.Unicode)]
        public static extern unsafe bool T2V_StepBackwardLine(void* iT2VEngine);
        [DllImport(DLLFILE, CharSet=CharSet.Unicode)]
        public static extern unsafe bool T2V_StepBackwardMark(void* iT2VEngine);
        [DllImport(DLLFILE, CharSet=CharSet.Unicode)]
        public static extern unsafe bool T2V_StepForwardLine(void* iT2VEngine);
        [DllImport(DLLFILE, CharSet=CharSet.Unicode)]
        public static extern unsafe bool T2V_StepForwardMark(void* iT2VEngine);
        [DllImport(DLLFILE, CharSet=CharSet.Unicode)]
        public static extern unsafe bool T2V_Stop(void* iT2VEngine);
        [DllImport(DLLFILE, CharSet=CharSet.Unicode)]
        public static extern unsafe bool T2V_SwitchCamera(void* iT2VEngine, void* iCamera);
        /// <summary>
        /// Unlike every other import, these two return long, a 64-bit value in C#, so the result is
        /// a number rather than a BOOL and its width must match the native return type.
        /// </summary>
        [DllImport(DLLFILE, CharSet=CharSet.Unicode)]
        public static extern unsafe long T2V_DrawThreadStart(void* iT2VEngine);
        [DllImport(DLLFILE, CharSet=CharSet.Unicode)]
        public static extern unsafe long T2V_DrawThreadEnd(void* iT2VEngine);

        /// <summary>
        /// Helper overload that hides the buffer handling. It calls the native T2V_FilProcess once
        /// with a null StringBuilder so that only the size is written, then again with a buffer of
        /// that capacity, and returns the buffer's text. If either native call returns false it
        /// throws a plain Exception naming the file.
        /// </summary>
        public static unsafe string T2V_FilProcess(void* iT2VEngine, string iLoadedFilName, string iFilScript, int iRangeStart, int iRangeEnd)
        {
            // Taking the local's address makes the compiler treat it as assigned, so no initial
            // value is given; the size used afterwards is whatever the native call writes.
            int oTvmlScriptSize;
            if (T2V_FilProcess(iT2VEngine, iLoadedFilName, iFilScript, iRangeStart, iRangeEnd, &oTvmlScriptSize, null))
            {
                // The marshaller sizes the native buffer from this capacity. A negative size makes
                // the constructor throw ArgumentOutOfRangeException, which propagates instead of
                // the FIL Error exception.
                StringBuilder oTvmlScript = new StringBuilder(oTvmlScriptSize);
                // The second call passes the same size pointer, so native code sees the size it
                // reported in the first call.
                if (T2V_FilProcess(iT2VEngine, iLoadedFilName, iFilScript, iRangeStart, iRangeEnd, &oTvmlScriptSize, oTvmlScript))
                {
                    return oTvmlScript.ToString();
                }
            }
            // Reached when either native call returns false; the message carries only
            // iLoadedFilName, not the script or range.
            throw new Exception("FIL Error: " + iLoadedFilName);
        }

        /// <summary>
        /// Same two-call pattern for T2V_GetLogFilePath, with a uint size.
        /// </summary>
        public static unsafe string T2V_GetLogFilePath(void* iT2VEngine)
        {
            uint oLogOutputPathSize;
            if (T2V_GetLogFilePath(iT2VEngine, &oLogOutputPathSize, null))
            {
                // The uint size is cast to int in the default unchecked context: e.g. 260 stays
                // 260, but a value above int.MaxValue wraps negative and the StringBuilder
                // constructor throws.
                StringBuilder oLogFilePath = new StringBuilder((int)oLogOutputPathSize);
                if (T2V_GetLogFilePath(iT2VEngine, &oLogOutputPathSize, oLogFilePath))
                {
                    return oLogFilePath.ToString();
                }
            }
            throw new Exception("cannot get logfile path");
        }

        /// <summary>
        /// Mirrors the helper above for T2V_GetLogOutputPath, throwing its own message when either
        /// native call returns false.
        /// </summary>
        public static unsafe string T2V_GetLogOutputPath(void* iT2VEngine)
        {
            uint oLogOutputPathSize;
            if (T2V_GetLogOutputPath(iT2VEngine, &oLogOutputPathSize, null))
            {
                StringBuilder oLogOutputPath = new StringBuilder((int)oLogOutputPathSize);
                if (T2V_GetLogOutputPath(iT2VEngine, &oLogOutputPathSize, oLogOutputPath))
                {
                    return oLogOutputPath.ToString();
                }
            }
            throw new Exception("cannot get log output path");
        }
    }
}
