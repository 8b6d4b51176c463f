/*
 * Controls an arena enemy with a binary decision tree built once in Start and searched from
 * Update. Each frame it copies the player's static attack, block, kick and push flags from
 * ArenaCombatControl and the player's health from PlayerStats, runs its cooldown timers, then
 * searches the tree. The d_ methods test distance, health, aggression or chance, and the a_
 * methods animate, move or push the enemy and set the static isEnemyKicking and isEnemyPushing
 * flags that the player script reads. Once an action sets actionDelay, searches happen every
 * searchDelay seconds instead of every frame.
 */
using UnityEngine;

public class EnemyAI : MonoBehaviour
{

    // Use this for initialization
    public DecisionTree root;

    public bool canJump;
    private Transform target;
    private Rigidbody2D Player;
    private Rigidbody2D Enemy;
    Animator myAnimator;
    public float enemyHealth;
    public float original;
    public float playerHealth;
    public float playerHealthOriginal;


    public bool set;
    private bool LookRight = true;

    private float attackSpeed;
    private float randomSpeed;
    
    /// <summary>
    /// Space presses counted inside the current aggression window; reset when aggressiveTimer runs
    /// out.
    /// </summary>
    private float spaceBarCounter;
    /// <summary>
    /// Walking speed in units per second, used as the MoveTowards step.
    /// </summary>
    private float speed = 1.0f;
    public float searchDelay = .2f;
    private float coolDown;
    public bool actionDelay;
    public float searchCoolDown;
    /// <summary>
    /// Static so ArenaCombatControl can react to them; d_inAttackRange clears both at the start of
    /// each search, and actions set them again.
    /// </summary>
    public static bool isEnemyPushing = false;
    public static bool isEnemyKicking = false;
    /// <summary>
    /// Counts down each frame; a_kick plays the kick only when it is at or below 0, then restores
    /// it to kickTimer.
    /// </summary>
    public float kickCoolDown;
    public float kickTimer;

    //Extras
    public float aggressiveTimer;
    public bool aggressiveCheck;
    public bool isAggressive;
    public bool isPlayerAttacking;
    public bool isPlayerBlocking;
    public bool isPlayerKicking;
    public bool isPlayerPushing;
    public float playerPushingTimer;
    public int playerPushingCounter;
    public float randomActionCoolDown;
    /// <summary>
    /// Seconds between random actions, picked once in Start between 0 and 2.
    /// </summary>
    public float randomAction;
    public float randomAcioionSpeed;

    void Start()
    {
        playerPushingTimer = 2;
        aggressiveTimer = 5;
        kickTimer = 5;

        // attackSpeed, picked once between 0 and 1 second, is the gap a_attack keeps between
        // attack animations.
        randomSpeed = Random.Range(0f, 1f);
        attackSpeed = randomSpeed;
        
        randomAcioionSpeed = Random.Range(0f, 2f);
        randomAction = randomAcioionSpeed;
     
        // The int overload excludes the max, so health is a whole number from 50 to 499.
        enemyHealth = Random.Range(50, 500);
        original = enemyHealth;
        playerHealth = PlayerStats.getHealth();
        playerHealthOriginal = playerHealth;
        root = new DecisionTree();
        // The scene needs a Player-tagged object with a Rigidbody2D; target and Player both come
        // from it.
        target = GameObject.FindGameObjectWithTag("Player").transform;
        Player = GameObject.FindGameObjectWithTag("Player").GetComponent<Rigidbody2D>();
        myAnimator = GetComponent<Animator>();
       
        Enemy = GetComponent<Rigidbody2D>();
        // Built last because the tree's delegates use target, Enemy and myAnimator.
        BuildDecisionTree();

    }

    // Update is called once per frame
    void Update()
    {

        AggressiveCoolDown();
        BlockCheck();
        AttackCheck();
        KickCheck();
        PushCheck();
        HpCheck();
        getPushed();

        // Timers may go negative; every check treats a value at or below 0 as ready.
        coolDown -= Time.deltaTime;
        kickCoolDown -= Time.deltaTime;
        randomActionCoolDown -= Time.deltaTime;



        // canJump is armed by getPushed; 2 seconds after a push, the enemy leaps toward the player
        // if it is still within 6 units.
        if (canJump)
        {
            playerPushingTimer -= Time.deltaTime;

            if (playerPushingTimer <= 0)
            {
                JumpPlayer();
                playerPushingTimer = 2;
                canJump = false;
            }
        }



        // Without actionDelay the tree is searched every frame; after any action sets it, once per
        // searchDelay (0.2 s by default).
        if (actionDelay)
        {
            searchCoolDown -= Time.deltaTime;
            if (searchCoolDown <= 0)
            {
                searchCoolDown = searchDelay;
                root.search();
            }
        }
        else
        {
           root.search();
            actionDelay = false;
        }
    }

    public void getPushed()
    {
        // Each frame the player's push flag is set within 2 units, the enemy is knocked back 500
        // against its facing direction.
        if (Vector3.Distance(transform.position, target.position) < 2 && isPlayerPushing == true)
        {
            playerPushingCounter++;
            if (LookRight == true)
            {
                Enemy.AddForce(new Vector2(-500, 0));
            }
            else
            {
                Enemy.AddForce(new Vector2(500, 0));
            }
            // The counter was just incremented, so this runs on every push: it returns to 0 and
            // the delayed jump is armed.
            if (playerPushingCounter >= 1)
            {
                playerPushingCounter = 0;


               canJump = true;
              
            }
        }
    }


    public void JumpPlayer()
    {
        // The leap goes forward in the facing direction with a strong upward component.
        if (Vector3.Distance(transform.position, target.position) <  6)
        {
            if (LookRight == true)
            {
                Enemy.AddForce(new Vector2(200, 1000));
            }
            else
            {
                Enemy.AddForce(new Vector2(-200, 1000));
            }
        }
    }



    public void AggressiveCoolDown()
    {
        // The first Space press starts a 5-second window; presses are counted until it expires,
        // when the count and timer reset.
        if (Input.GetKeyDown(KeyCode.Space))
        {
            spaceBarCounter += 1;
            aggressiveCheck = true;
        }
        if (aggressiveCheck)
        {
            aggressiveTimer -= Time.deltaTime;
        }
        if (aggressiveTimer <= 0)
        {
            aggressiveCheck = false;
            spaceBarCounter = 0;
            aggressiveTimer = 5;
        }
    }

    public void BlockCheck()
    {
        isPlayerBlocking = ArenaCombatControl.block;
        Debug.Log(isPlayerBlocking + "Enemy");
        // While the player is not blocking, the enemy's kick animation is switched off.
        if (isPlayerBlocking == false)
        {
        myAnimator.SetBool("kick", false);

        }
    }

    public void AttackCheck()
    {
        isPlayerAttacking = ArenaCombatControl.attack;
    }

    public void KickCheck()
    {
        isPlayerKicking = ArenaCombatControl.kick;
    }
    public void HpCheck()
    {
        playerHealth = PlayerStats.curHealth;
    }
    public void PushCheck()
    {
        isPlayerPushing = ArenaCombatControl.push;
    }
    
    public void ChangeHealthBare(int damage)
    {
        GameObject enemyHealthBar = GameObject.Find("healthbarFulle");
        
        // Each damage point shrinks x scale by 0.3/original: with original 200 and damage 20, x
        // drops by 0.03, so damage totalling original removes 0.3.
        float currentScale = enemyHealthBar.transform.localScale.x - (damage / original) * .3f;
        enemyHealthBar.transform.localScale = new Vector3(currentScale, .3f, 1);

        if (enemyHealth <= 0)
        {
            enemyHealthBar.GetComponent<SpriteRenderer>().enabled = false;
        }

    }
    public void ApplyDamageE(int damage)
    {
        enemyHealth -= damage;
        // The enemy object is destroyed as soon as health reaches 0 or less.
        if (enemyHealth <= 0)
        {
            Destroy(this.gameObject);
        }
    }

    //Decision Functions
    public bool d_isPlayerAttacking()
    {
        if (isPlayerAttacking == true)
        {
            return true;
        }

        Debug.Log("Player Not Attacking");
        return false;
    }
    public bool d_isPlayerKicking()
    {
        if (isPlayerKicking == true)
        {
            return true;
        }
        return false;
    }

    public bool d_inAttackRange()
    {

        // As the root decision this runs first on every search, so these flags stay true only
        // until the next search unless an action sets them again.
        isEnemyKicking = false;

        isEnemyPushing = false;

        // Distance strictly between 1 and 2 units counts as in range; an aggressive player also
        // takes the in-range branch, with the block animation on.
        if (Vector3.Distance(transform.position, target.position) < 2 && Vector3.Distance(transform.position, target.position) > 1)
        {
            myAnimator.SetBool("speed", false);
            return true;
        }
        else if (isAggressive == true)
        {
            myAnimator.SetBool("block", true);
            return true;
        }
        else
        {
            // Out of range, every combat animation is turned off.
            myAnimator.SetBool("kick", false);
            myAnimator.SetBool("attack", false);
            myAnimator.SetBool("block", false);

            return false;

        }
    }

    public bool d_isPlayerTooClose()
    {
        // Returns true when the player is at least 1 unit away and false when closer.
        if (Vector3.Distance(transform.position, target.position) < 1)
        {
            myAnimator.SetBool("speed", true);
            return false;
        }
        return true;

    }

    public bool d_isPlayerAggresive()
    {
        // Needs 6 or more Space presses inside the 5-second window from AggressiveCoolDown; the
        // result is also stored in isAggressive for d_inAttackRange.
        if (spaceBarCounter > 5 && aggressiveTimer >0)
        {
            isAggressive = true;
            Debug.Log("Aggressive");
            return true;


        }
        else
        {
            isAggressive = false;
            Debug.Log("Not Aggresive");
            return false;
        }
    }
    public bool d_isPlayerBlocking()
    {
        if (isPlayerBlocking == true)
        {
            return true;
        }
        return false;
    }

    public bool d_isPlayerHpLow()
    {
       
        // True once player health drops below half its Start value: from 100, true at 49.9 but not
        // at 50.
        if (playerHealthOriginal / 2 > playerHealth)
        {
            Debug.Log("Player Half Health");
            return true;
        }
        else
        {
            Debug.Log("Player Full Health");
            return false;
        }
    }

    public bool d_isHpLow()
    {
        // Same half-health test against the enemy's own starting health.
        if (original / 2 > enemyHealth)
        {
            Debug.Log("Enemy Half Health");
            return true;
        }
        Debug.Log("Enemy Full Health");
        return false;

    }

    public bool d_randomDecision75()
    {
        // The int overload excludes the max, giving 1, 2 or 3, so this returns true two times in
        // three.
        int randomNumb = Random.Range(1, 4);
        if (randomNumb == 1)
        {
            
            return false;
        }
        else
        {
            return true;
        }

    }

    public bool d_jumpOverPlayer()
    {
        Debug.Log("Jumped");
        // Needs the player between 3 and 8 units away and playerPushingCounter exactly 1; a true
        // result resets the counter.
        if (Vector3.Distance(transform.position, target.position) > 3f && Vector3.Distance(transform.position, target.position) < 8f && playerPushingCounter == 1)
        {
            Debug.Log("Jumped");
            playerPushingCounter = 0;
            return true;
        }
        else
        {
            return false;
        }
    }
    //Action Functions
    public void a_attack()
    {
        actionDelay = true;
        myAnimator.SetFloat("speed", 0);

        // coolDown, reduced in Update, spaces attacks by attackSpeed; between attacks the attack
        // animation is off.
        if (coolDown <= 0)
        {
            coolDown = attackSpeed;
            Debug.Log("attacking");
            myAnimator.SetBool("attack", true);
            Enemy.velocity = Vector2.zero;
        }
        else
        {
            myAnimator.SetBool("attack", false);
        }

    }
    public void a_jumpOverPlayer()
    {
        actionDelay = true;
        // The jump goes forward in the facing direction, mostly upward, to clear the player.
        if (LookRight == true)
        {
            Debug.Log("Over Yo HEAD");
            Enemy.AddForce(new Vector2(100, 1000));
        }
        else
        {
            Debug.Log("Over Yo HEAD");
            Enemy.AddForce(new Vector2(-100, 1000));
        }
    }

    public void a_push()
    {
        actionDelay = true;
        Debug.Log("Pushing");
        // ArenaCombatControl.EnemyPushCheck shoves the player while this is true.
        isEnemyPushing = true;
    }
    public void a_superAttack()
    {
        // Unlike a_attack, this ignores coolDown and leaves actionDelay unchanged.
        myAnimator.SetFloat("speed", 0);
        Debug.Log("attacking");
        myAnimator.SetBool("attack", true);

    }

    public void a_jumpBack()
    {
        actionDelay = true;
        // The jump goes backward, opposite the facing direction.
        if (LookRight == true)
        {
            Enemy.AddForce(new Vector2(-250, 500));
        }
        else
        {
            Enemy.AddForce(new Vector2(250, 500));
        }
    }

    public void a_jump()
    {
        actionDelay = true;
        Enemy.AddForce(new Vector2(0, 500));
    }

    public void a_block()
    {
        Debug.Log("Block");
        actionDelay = true;
        myAnimator.SetBool("attack", false);
       myAnimator.SetBool("block", true);
        Enemy.velocity = Vector2.zero;

    }
    public void a_kick()
    {
        actionDelay = true;

          // Set whether or not the cooldown lets the kick play, so the player's block breaks even
          // when only the attack animation shows.
          isEnemyKicking = true;
            if (kickCoolDown <= 0)
            {
                kickCoolDown = kickTimer;

                Debug.Log("kicking");
                myAnimator.SetBool("kick", true);
                Enemy.velocity = Vector2.zero;



            }
            else
            {
                // On cooldown the enemy falls back to the attack animation.
                myAnimator.SetBool("kick", false);
                myAnimator.SetBool("attack", true);
            }
            
        

        







    }

    public void a_randomAction()
    {
        Debug.Log("Action");

        // Random.Range(0, 250) yields 0–249: 0–124 block (125 values), 125–225 attack (101),
        // 226–249 jump back (24).
        int temp = Random.Range(0, 250);


        actionDelay = true;
        // A roll is acted on only once randomActionCoolDown has elapsed; other calls just set
        // actionDelay.
        if (randomActionCoolDown <= 0)
        {
            randomActionCoolDown = randomAction;
            if (temp < 125)
            {
                a_block();
            }

            if (temp >225)
            {
                a_jumpBack();
            }
           if (temp >= 125 && temp <= 225)
            {
                a_attack();
            }

            
        }

        
    }

    public void a_randomBlock()
    {


        // 0–124 block, 125–200 jump back (76 values), 201–249 jump over the player (49).
        int temp = Random.Range(0, 250);


        actionDelay = true;
        if (randomActionCoolDown <= 0)
        {
            randomActionCoolDown = randomAction;
            if (temp < 125)
            {
                a_block();
            }
            if (temp >=125 && temp <= 200)
            {
                a_jumpBack();
            }
            if (temp > 200)
            {
                a_jumpOverPlayer();
            }

            
        }
    }

    public void a_randomAttack()
    {

        // 0–124 attack, 125–200 kick, 201–249 push.
        int temp = Random.Range(0, 250);


        actionDelay = true;
        if (randomActionCoolDown <= 0)
        {
            randomActionCoolDown = randomAction;
            if (temp < 125)
            {
                a_attack();
            }

            if (temp >= 125 && temp <= 200)
            {
                a_kick();
            }
            if (temp > 200)
            {
                a_push();
            }
            
        }

        
    }

    public void a_disarmSheild()
    {
        actionDelay = true;

        // Random.Range(0, 3) yields 0, 1 or 2, so one time in three the kick is used directly,
        // otherwise a random attack.
        int temp = Random.Range(0, 3);
        if (temp == 1)
        {
            a_kick();
        }else
        {
            a_randomAttack();
        }
    }


    public void poison()
    {
        Debug.Log("Performing Poison Attack");
    }
    public void a_moveToPlayer()
    {
        
            Debug.Log("moving");
            myAnimator.SetFloat("speed", 1);
            // MoveTowards advances at most speed * deltaTime and stops at the target.
            transform.position = Vector2.MoveTowards(transform.position, target.position, speed * Time.deltaTime);
        //check the position of the target then face it

        if (target.transform.position.x <= transform.position.x)
        {
            // Facing uses a rotation about y rather than the player's scale flip; LookRight
            // records it for push, jump and knockback directions.
            LookRight = false;
            transform.rotation = new Quaternion(0, 180, 0, 0);
        }

        else if (target.transform.position.x >= transform.position.x)
        
        {
            LookRight = true;
            transform.rotation = Quaternion.identity;
        }


    }

    public void a_moveFromPlayer()
    {
        Debug.Log("movingAWAY");
        myAnimator.SetFloat("speed", 1);
        // A negative step makes MoveTowards move away from the target; LookRight is not updated
        // here.
        transform.position = Vector2.MoveTowards(transform.position, target.position, -speed * Time.deltaTime);



        if (target.transform.position.x <= transform.position.x)
        {

            transform.rotation = new Quaternion(0, 180, 0, 0);
        }

        else if (target.transform.position.x >= transform.position.x)
        {

            transform.rotation = Quaternion.identity;
        }
    }

    //Build the tree

    public void BuildDecisionTree()
    {
        // Each leaf wraps one action delegate; the decision nodes below wrap a d_ method and link
        // two children, and some leaves such as randomAttack, randomAction and MoveBack have
        // several parents.
        DecisionTree randomAction = new DecisionTree();
        randomAction.setAction(new DecisionTree.Action(a_randomAction));

        DecisionTree randomBlock = new DecisionTree();
        randomBlock.setAction(new DecisionTree.Action(a_randomBlock));

        DecisionTree rushDown = new DecisionTree();
        rushDown.setAction(new DecisionTree.Action(a_push));


        DecisionTree kickPlayer = new DecisionTree();
        kickPlayer.setAction(new DecisionTree.Action(a_kick));

        DecisionTree destroyShield = new DecisionTree();
        destroyShield.setAction(new DecisionTree.Action(a_disarmSheild));

        DecisionTree randomJumpBack = new DecisionTree();
        randomJumpBack.setAction(new DecisionTree.Action(a_jumpBack));

        DecisionTree poisonAttack = new DecisionTree();
        poisonAttack.setAction(new DecisionTree.Action(a_block));

        DecisionTree moveInRange = new DecisionTree();
        moveInRange.setAction(new DecisionTree.Action(a_moveToPlayer));

        DecisionTree randomAttack = new DecisionTree();
        randomAttack.setAction(new DecisionTree.Action(a_attack));

        DecisionTree MoveBack = new DecisionTree();
        MoveBack.setAction(new DecisionTree.Action(a_moveFromPlayer));

        DecisionTree jumpOverPlayer = new DecisionTree();
        jumpOverPlayer.setAction(new DecisionTree.Action(a_jumpOverPlayer));
        //The tree is just being built here really
        DecisionTree isPlayerBlockingSeceondCheck = new DecisionTree();
        isPlayerBlockingSeceondCheck.setDecision(new DecisionTree.Decision(d_isPlayerBlocking));
        isPlayerBlockingSeceondCheck.setLeft(destroyShield);
        isPlayerBlockingSeceondCheck.setRight(randomAttack);
        


        DecisionTree isPlayerTooClose = new DecisionTree();
        isPlayerTooClose.setDecision(new DecisionTree.Decision(d_jumpOverPlayer));
        isPlayerTooClose.setLeft(jumpOverPlayer);
        isPlayerTooClose.setRight(randomAction);


        DecisionTree isPlayerBlocking = new DecisionTree();
        isPlayerBlocking.setDecision(new DecisionTree.Decision(d_isPlayerAttacking));
        isPlayerBlocking.setLeft(randomBlock);
        isPlayerBlocking.setRight(isPlayerTooClose);
        
        DecisionTree isPlayerHpLow = new DecisionTree();
        isPlayerHpLow.setDecision(new DecisionTree.Decision(d_isPlayerHpLow));
        isPlayerHpLow.setLeft(randomAttack);
        isPlayerHpLow.setRight(isPlayerBlocking);

        DecisionTree isPlayerBlockingResults = new DecisionTree();
        isPlayerBlockingResults.setDecision(new DecisionTree.Decision(d_isPlayerHpLow));
        isPlayerBlockingResults.setLeft(randomAttack);
        isPlayerBlockingResults.setRight(MoveBack);

        DecisionTree isPlayerHpLowThirdCheck = new DecisionTree();
        isPlayerHpLowThirdCheck.setDecision(new DecisionTree.Decision(d_isPlayerHpLow));
        isPlayerHpLowThirdCheck.setLeft(randomAttack);
        isPlayerHpLowThirdCheck.setRight(isPlayerBlockingSeceondCheck);


        DecisionTree isHpLow = new DecisionTree();
        isHpLow.setDecision(new DecisionTree.Decision(d_isHpLow));
        isHpLow.setLeft(isPlayerBlockingResults);
        isHpLow.setRight(isPlayerHpLowThirdCheck);


        DecisionTree JumpOverLast = new DecisionTree();
        JumpOverLast.setDecision(new DecisionTree.Decision(d_jumpOverPlayer));
        JumpOverLast.setLeft(jumpOverPlayer);
        JumpOverLast.setRight(isHpLow);

        DecisionTree playerAttackedHpLow = new DecisionTree();
        playerAttackedHpLow.setDecision(new DecisionTree.Decision(d_isPlayerAttacking));
        playerAttackedHpLow.setLeft(randomAction);
        playerAttackedHpLow.setRight(JumpOverLast);

        DecisionTree playerBlockedR75 = new DecisionTree();
        playerBlockedR75.setDecision(new DecisionTree.Decision(d_randomDecision75));
        playerBlockedR75.setLeft(isPlayerHpLow);
        playerBlockedR75.setRight(randomAction);

        DecisionTree playerAttackedR75 = new DecisionTree();
        playerAttackedR75.setDecision(new DecisionTree.Decision(d_randomDecision75));
        playerAttackedR75.setLeft(playerAttackedHpLow);
        playerAttackedR75.setRight(randomAction);


        DecisionTree isPlayerAggresive = new DecisionTree();
        isPlayerAggresive.setDecision(new DecisionTree.Decision(d_isPlayerAggresive));
        isPlayerAggresive.setLeft(playerBlockedR75);
        isPlayerAggresive.setRight(playerAttackedR75);

        DecisionTree isTooClose = new DecisionTree();
        isTooClose.setDecision(new DecisionTree.Decision(d_isPlayerTooClose));
        isTooClose.setLeft(moveInRange);
        isTooClose.setRight(MoveBack);




        //Start at root

        root.setDecision(new DecisionTree.Decision(d_inAttackRange));
        // The root tests d_inAttackRange and links the aggression subtree and the isTooClose
        // movement subtree as its two branches.
        root.setLeft(isPlayerAggresive);
        root.setRight(isTooClose);

    }
}
